using UnityEngine;

[ExecuteInEditMode]
public class RotatableGuiItem : MonoBehaviour {

	public Texture2D texture;
	public float angle;
	public Vector2 size = new Vector2(128,128);

	private Vector2 pos = new Vector2(0,0);
	private Rect rect;
	private Vector2 pivot;

	// Use this for initialization
	void Start () {
		UpdateSettings();
	}

	void UpdateSettings(){
		pos = new Vector2(transform.localPosition.x,transform.localPosition.y);
		rect = new Rect(pos.x - (size.x*.5f), pos.y - (size.y*.5f), size.x, size.y);
		pivot = new Vector2(rect.xMin + rect.width * 0.5f, rect.yMin + rect.height * 0.5f);
	}

	void OnGUI() {
		// If we're in the editor, we want to update the coordinates
		if(Application.isEditor){
			UpdateSettings();
		}
		// Save pre-rotation matrix
		Matrix4x4 matrixBackup = GUI.matrix;
		// Rotates matrix about given pivot
		GUIUtility.RotateAroundPivot(angle, pivot);
		// Draw the image
		GUI.DrawTexture(rect, texture);
		// Restore pre-rotation matrix
		GUI.matrix = matrixBackup;
	}
	
}
