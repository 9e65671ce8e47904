using UnityEngine;

/// <summary>
/// Preview of the selected level: one object per level, nine in page order.
/// </summary>
public class VATTHEScript : MonoBehaviour {
	public GameObject[] vatthe;

	public void ChangeVatThe(int x, int y)
	{
		for (int i = 0; i < vatthe.Length; i++) {
			vatthe [i].SetActive (i == (y - 1) * 3 + x - 1);
		}
	}
}
