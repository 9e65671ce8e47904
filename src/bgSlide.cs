using UnityEngine;

/// <summary>
/// Background of the level-select pages. trang is the page shown, 1 to 3; each step slides the
/// background one page and hands the page on to launchScript.
/// </summary>
public class bgSlide : MonoBehaviour {
	public int trang = 1;
	public launchScript lscript;

	public void quaPhai()
	{
		if (trang < 3) {
			trang++;
			transform.Translate (new Vector3 (-1, 0, 0));
			doiTrang ();
		}
	}

	public void quaTrai()
	{
		if (trang > 1) {
			trang--;
			transform.Translate (new Vector3 (1, 0, 0));
			doiTrang ();
		}
	}

	// Slot 1 of the new page is selected, with its arrow; it has no lock.
	void doiTrang()
	{
		lscript.hideAll ();
		lscript.x = 1;
		lscript.selectArrow.transform.position = new Vector3 (0.19f, 0.668f, 1);
		lscript.Change ();
		lscript.Lock ();
	}
}
