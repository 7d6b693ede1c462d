using UnityEngine;

// The paint of a car model: the garage and the race call Skin_Change with the car and the colour index.
public class carSkin : MonoBehaviour
{
	public int g_nCar = -1;
	public int g_nColor = -1;

	public void Skin_Change (int nCar, int nColor)
	{
		g_nCar = nCar;
		g_nColor = nColor;
		Texture tex = Resources.Load ("car/skin_" + nCar + "_" + nColor) as Texture;
		Renderer rend = GetComponent<Renderer> ();
		if (rend != null) {
			rend.material.mainTexture = tex;
		}
	}
}
