using UnityEngine;

/// <summary>
/// Visibility test used by the scrolling scenery and enemy groups.
/// </summary>
public static class RendererExtensions
{
	/// <summary>
	/// True when the renderer's bounds overlap the camera's view.
	/// </summary>
	public static bool IsVisibleFrom(this Renderer renderer, Camera camera)
	{
		Vector3 viewMin = camera.ViewportToWorldPoint(new Vector3(0, 0, 0));
		Vector3 viewMax = camera.ViewportToWorldPoint(new Vector3(1, 1, 0));
		Bounds bounds = renderer.bounds;
		return bounds.max.x >= viewMin.x && bounds.min.x <= viewMax.x && bounds.max.y >= viewMin.y && bounds.min.y <= viewMax.y;
	}
}
