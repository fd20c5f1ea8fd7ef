/*
 * Moves any object tagged Player to targetTele's position on trigger entry, then marks its
 * PlayerController not landed and teleported.
 */
using UnityEngine;

public class TeleporterController : MonoBehaviour {
	[SerializeField]
	private Transform targetTele;
	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.gameObject.tag == "Player") {
			col.gameObject.transform.position = targetTele.position;
			col.gameObject.GetComponent<PlayerController> ().bLanded = false;
			col.gameObject.GetComponent<PlayerController> ().bIsTele = true;
		}
	}
}
