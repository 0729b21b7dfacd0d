/*
 * On-screen debug buttons stacked down the left edge. They toggle the ground's MirrorReflection
 * and swap its material shader, cycle the reflection texture size, toggle the lights object, and
 * cycle a shader across every "Enemy"-tagged object.
 */
using UnityEngine;

public class MobileDebug : MonoBehaviour {

	public GameObject ground;
	public GameObject lights;
	public Shader[] shaders;
	/// <summary>
	/// The size button's label shows the current size, and a click advances the index. From index 4
	/// (512) a click wraps to index 0 and assigns 32.
	/// </summary>
	int[] size = { 32, 64, 128, 256, 512 };
	int sizeSelected = 0;
	int shaderSelected = 0;
	void OnGUI(){
		float width = Screen.width;
		float height = Screen.height;
		if (GUI.Button(new Rect(0, height * 0.1f, width * 0.3f, height * 0.05f), "Reflection")) {
			MirrorReflection reflection = ground.GetComponent<MirrorReflection> ();
			reflection.enabled = !reflection.enabled;
			if(reflection.enabled == true){
				// sharedMaterial is shared by every renderer that uses this material, so the
				// shader swap affects all of them.
				ground.renderer.sharedMaterial.shader = Shader.Find("FX/Mirror Reflection");
			}else{
				ground.renderer.sharedMaterial.shader = Shader.Find("Specular");
			}
		}
		if (GUI.Button(new Rect(0,height * 0.15f,width * 0.3f,height * 0.05f),"Size:" + size[sizeSelected])) {
			sizeSelected ++ ;
			if (sizeSelected >= size.Length){
				sizeSelected = 0;
			}
			MirrorReflection mirrorRef = ground.GetComponent<MirrorReflection>();
			mirrorRef.m_TextureSize = size[sizeSelected];
		}
		if (GUI.Button(new Rect(0,height * 0.2f , width * 0.3f,height * 0.05f),"Lights")) {
			lights.SetActive (!lights.activeSelf);
		}
		if (GUI.Button (new Rect (0, height * 0.25f, width * 0.3f, height * 0.05f), "Shader:" + shaderSelected)) {
			shaderSelected++;
			if(shaderSelected >= shaders.Length){
				shaderSelected = 0;
			}
			GameObject[] tiles = GameObject.FindGameObjectsWithTag("Enemy");
			foreach(GameObject tile in tiles){
				tile.renderer.sharedMaterial.shader = shaders[shaderSelected];
			}
		}
	}
}
