/*
 * The right arrow advances only from page 1 or 2, and only when that page's third slot has a
 * stored value above 0. The left arrow always goes back.
 */
using UnityEngine;

public class slideClick : MonoBehaviour {
	public bgSlide slideScript;
	void OnMouseDown()
	{
		if (tag == "slidePhai") {
				if(slideScript.trang==1){
					if(PlayerPrefs.GetInt("1_3",-1)>0){
						slideScript.quaPhai();
					}
				}
				else if(slideScript.trang==2){
					if(PlayerPrefs.GetInt("2_3",-1)>0){
						slideScript.quaPhai();
					}
				}
				
		} else if (tag == "slideTrai") {
				slideScript.quaTrai();
		}
	}
}
