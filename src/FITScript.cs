/*
 * Sizes the level-select GUITextures in Awake from screen width and height, so the layout scales
 * with resolution.
 */
using UnityEngine;

public class FITScript : MonoBehaviour {
	public GUITexture[] trang;
	public GUITexture launch;
	public GUITexture next;
	public GUITexture back;
	public GUITexture select;
	public GUITexture[] selectArr;
	public GUITexture lock1,lock2;
	public GUITexture[] starTexture;
	private float h,w;

	private void Awake () {
		h = Screen.height;
		w = Screen.width;
		// Inset x and y are offsets from each texture's position: -w/9 with width w/9 puts the
		// right edge on that position, while the lock and star insets are centered on it.
		for (int i=0;i<3;i++)
			trang[i].pixelInset = new Rect(-w/9f,-h/14f,w/9f,h/14f);
		launch.pixelInset = new Rect(-w/20f,-w/10f,w/10f,w/10f);
		next.pixelInset = new Rect(-w/12f,-h/14f,w/12f,h/7f);
		back.pixelInset = new Rect(0f,-h/14f,w/12f,h/7f);
		select.pixelInset = new Rect(-h/24f,-h/48f,h/24f,h/24f);
		for (int i=0;i<3;i++)
			selectArr[i].pixelInset = new Rect(0f,0f,h/2f,h/8f);
		lock1.pixelInset = lock2.pixelInset = new Rect(-h/40f,-h/40f,h/20f,h/20f);
		for (int i=0;i<4;i++)
			starTexture[i].pixelInset = new Rect(-h/24f,-h/24f,h/12f,h/12f);
	}
}
