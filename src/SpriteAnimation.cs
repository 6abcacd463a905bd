using UnityEngine;

public class SpriteAnimation : MonoBehaviour
{
	public int uvAnimationTileX = 24; //Here you can place the number of columns of your sheet.
	public int uvAnimationTileY = 1; //Here you can place the number of rows of your sheet.
	public float framesPerSecond = 10.0f; //Here you can place the speed of your animation
	
	private float startTime;
	
	public Renderer _renderer;

	private void Awake()
	{
		if (_renderer == null) {
			_renderer = GetComponent<Renderer>();
		}
		startTime = Time.time;
	}

	void Update ()
	{

		int index = ((int)((Time.time - startTime) * framesPerSecond));
		index = index % (uvAnimationTileX * uvAnimationTileY);

		Vector2 size = new Vector2(1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
		int uIndex = index % uvAnimationTileX;
		int vIndex = index / uvAnimationTileX;
		
		Vector2 offset = new Vector2(uIndex * size.x, 1.0f - size.y - vIndex * size.y);
		
		_renderer.material.SetTextureOffset("_MainTex", offset);
		_renderer.material.SetTextureScale("_MainTex", size);
	}
}
