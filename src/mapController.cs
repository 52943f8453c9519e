/*
 * Keeps a zoomable minimap for a PDA area. Each Update eases the shown zoom toward zoomFactorNew
 * and picks a main object: the person if active, otherwise the current plane from planeChanger. It
 * then converts world x/z positions into map-texture pixels: absolute for the main object, and
 * relative to it, scaled by zoom, for the secondary object and every map object. drawMap uses
 * those cached values to draw a crop of the map centred on the main object. It then draws rotated
 * icons for the map objects, the secondary object and, at the centre, the main object. Update must
 * have run before drawMap.
 */
using UnityEngine;

public class mapController : MonoBehaviour {
	
	public PlaneChanger planeChanger;
	public Transform activePlane;
	public Texture2D planeIcon;
	public Transform activePerson;
	public Texture2D personIcon;
	
	private Transform mainTransform;
	private Transform secondaryTransform;
	private Texture2D mainIcon;
	private Texture2D secondaryIcon;
	
	private float mainX, mainY;
	private float secondX, secondY;
	
	public float realMapLength;
	public float realMapWidth;
	public mapIndikator[] mapObjects;
	public Texture2D[] mapObjectIcons;
	public Texture2D mapTexture;
	
	public float zoomFactorNew;
	
	public float[] zoomFactors;
	/// <summary>
	/// This is the zoom that is actually shown. A larger value shows more map, because the crop
	/// spans zoom0Factor times the PDA size in texture pixels.
	/// </summary>
	private float zoom0Factor;
	
	public float zoomFactorIcons = 1.0f;
	public float zoomFactorIconsMin = 0.3f;
	public float zoomFactorIconsMax = 0.8f;
	
	private Rect pdaRect = new Rect(30, 765, 492, 298);
	
	private float pdaWidth = 492;
	private float pdaHeight = 298;
	
	private Vector2[] mapObjectRelativePositions;
	
	private float lerptime = 1.0f;
	
	/// <summary>
	/// World x/z equal to Offset maps to the texture centre, since mainX and mainY are added to 0.5
	/// in texture coordinates.
	/// </summary>
	public Vector3 Offset = Vector2.zero;
	
	void Start() {
		mapObjectRelativePositions = new Vector2[mapObjects.Length];
		zoom0Factor = zoomFactorNew;
	}
	
	void Update() {
		// lerptime grows by half the frame time and the lerp starts from the current value, so
		// zoom eases in; once lerptime reaches 1 the result equals the target exactly, and the
		// reset branch runs.
		if (zoom0Factor != zoomFactorNew) {
			lerptime += Time.deltaTime / 2.0f;
			zoom0Factor = Mathf.Lerp(zoom0Factor, zoomFactorNew, lerptime);
		} else {
			lerptime = 0.0f;
		}
		// Icons shrink as zoom grows: zoom 0.5 gives 0.6, zoom 1 gives 0.3, and zoom 0.2 gives
		// 1.5, clamped to 0.8.
		zoomFactorIcons = Mathf.Clamp(0.3f / zoom0Factor, zoomFactorIconsMin, zoomFactorIconsMax);
		mapObjectRelativePositions = new Vector2[mapObjects.Length];
		

		activePlane = planeChanger.aktflugzeug.transform;
		
		if (activePerson.gameObject.activeSelf) {
			mainIcon = personIcon;
			mainTransform = activePerson;
			secondaryIcon = planeIcon;
			secondaryTransform = activePlane;
		} else {
			mainIcon = planeIcon;
			mainTransform = activePlane;
			secondaryIcon = personIcon;
			secondaryTransform = activePerson;
		}
		
		mainX = (mainTransform.position.x - Offset.x) * mapTexture.width / realMapWidth;
		mainY = (mainTransform.position.z - Offset.z) * mapTexture.height / realMapLength;

		// Offsets from the main object are in PDA pixels. For example, with a 2000-unit map width,
		// a 1024-pixel texture and zoom 1, an object 100 units east lands 51.2 px right of centre.
		secondX = (secondaryTransform.position.x - mainTransform.position.x) * mapTexture.width / (realMapWidth * zoom0Factor);
		secondY = (secondaryTransform.position.z - mainTransform.position.z) * mapTexture.height / (realMapLength * zoom0Factor);

		for (int i = 0; i < mapObjects.Length; i++) {
			float oX = mapObjects[i].transform.position.x - mainTransform.position.x;
			float oY = mapObjects[i].transform.position.z - mainTransform.position.z;
			oX *= mapTexture.width / (realMapWidth * zoom0Factor);
			oY *= mapTexture.height / (realMapLength * zoom0Factor);
			mapObjectRelativePositions[i].Set(oX, oY);
		}
	}
	
	/// <summary>
	/// The crop rectangle is zoom times the PDA size, as a fraction of the texture, centred at 0.5
	/// plus the main object's position; at zoom 1 one texture pixel fills one PDA pixel.
	/// </summary>
	public void drawMap() {
		GUI.DrawTextureWithTexCoords(
			pdaRect,
			mapTexture,
			new Rect(
				0.5f - 0.5f * zoom0Factor * pdaWidth / mapTexture.width + mainX / mapTexture.width,
				0.5f - 0.5f * zoom0Factor * pdaHeight / mapTexture.height + mainY / mapTexture.height,
				zoom0Factor * pdaWidth / mapTexture.width, zoom0Factor * pdaHeight / mapTexture.height)
		);
		
		Matrix4x4 savedMatrix = GUI.matrix;
		
		GUI.BeginGroup(pdaRect);
		
		// Drawing in reverse order puts lower indices on top.
		for (int i = mapObjects.Length - 1; i >= 0; i--) {
			if (mapObjects[i].showOnMap && mapObjects[i].transform.gameObject.activeSelf) {
				// The pivot is the icon centre, scaled by the ratio of screen size to native size
				// and shifted back by the group origin; the y offset is subtracted, so larger
				// world z moves the icon up.
				GUIUtility.RotateAroundPivot(
					mapObjects[i].transform.eulerAngles.y,
					new Vector2(
						(pdaRect.x + pdaRect.width * 0.5f + mapObjectRelativePositions[i].x) * (Screen.width / BP_GUI_Token.native_width) - pdaRect.x,
						((pdaRect.y + pdaRect.height * 0.5f - mapObjectRelativePositions[i].y) * (Screen.height / BP_GUI_Token.native_height)) - pdaRect.y
					)
				);
				GUI.DrawTexture(
					new Rect(
						pdaRect.width * 0.5f + mapObjectRelativePositions[i].x - mapObjectIcons[i].width * 0.5f * zoomFactorIcons,
						pdaRect.height * 0.5f - mapObjectRelativePositions[i].y - mapObjectIcons[i].height * 0.5f * zoomFactorIcons,
						mapObjectIcons[i].width * zoomFactorIcons, mapObjectIcons[i].height * zoomFactorIcons
					),mapObjectIcons[i]
				);
			}
			// Restoring the matrix after each object keeps rotations from stacking.
			GUI.matrix = savedMatrix;
		}
		
		if (secondaryTransform.gameObject.activeSelf) {
			GUIUtility.RotateAroundPivot(secondaryTransform.eulerAngles.y,
				new Vector2(
					(pdaRect.x + pdaRect.width * 0.5f + secondX) * (Screen.width / BP_GUI_Token.native_width) - pdaRect.x,
					((pdaRect.y + pdaRect.height * 0.5f - secondY) * (Screen.height / BP_GUI_Token.native_height)) - pdaRect.y
				)
			);
			GUI.DrawTexture(
				new Rect(
					pdaRect.width * 0.5f + secondX - secondaryIcon.width * 0.5f * zoomFactorIcons,
					pdaRect.height * 0.5f - secondY - secondaryIcon.height * 0.5f * zoomFactorIcons,
					secondaryIcon.width * zoomFactorIcons, secondaryIcon.height * zoomFactorIcons
				),secondaryIcon
			);
		}
		
		GUI.matrix = savedMatrix;
		
		GUI.EndGroup();
		
		// The main icon is drawn outside the PDA group, in a native-size group, at the centre of
		// pdaRect, rotated to the object's heading.
		GUI.BeginGroup(new Rect(0,0,BP_GUI_Token.native_width,BP_GUI_Token.native_height));
		
		GUIUtility.RotateAroundPivot(mainTransform.eulerAngles.y,
			new Vector2(
				(pdaRect.x + pdaRect.width * 0.5f) * (Screen.width / BP_GUI_Token.native_width),
				((pdaRect.y + pdaRect.height * 0.5f) * (Screen.height / BP_GUI_Token.native_height))
			)
		);
		GUI.DrawTexture(
			new Rect(
				pdaRect.x + pdaRect.width * 0.5f - mainIcon.width * 0.5f * zoomFactorIcons,
				pdaRect.y + pdaRect.height * 0.5f - mainIcon.height * 0.5f * zoomFactorIcons,
				mainIcon.width * zoomFactorIcons, mainIcon.height * zoomFactorIcons
			),mainIcon
		);
		
		GUI.matrix = savedMatrix;
		

		GUI.EndGroup();
	}
	
	public void setZoomFactor(int index) {
		// Indexes outside zoomFactors are ignored and the target zoom stays unchanged.
		if (index >= 0 && index < zoomFactors.Length) {
			zoomFactorNew = zoomFactors[index];
		}
	}

	public void setZoomFactor(float factor) {
		zoomFactorNew = factor;
	}
}
