using UnityEngine;

public class DisableGameobjectController : MonoBehaviour {

    /// <summary>
    /// Has no callers in code; used as an animation event or UI callback.
    /// </summary>
    void DisableThisGameobject()
    {
        this.gameObject.SetActive(false);
    }

}
