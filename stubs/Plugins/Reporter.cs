// Stand-in for the log viewer's Reporter: the overlay is a renderer and is not rebuilt; OnGUIDraw
// only counts the frames it was drawn in.
using UnityEngine;

public class Reporter : MonoBehaviour
{
	public int drawCount;

	public void OnGUIDraw()
	{
		drawCount++;
	}
}
