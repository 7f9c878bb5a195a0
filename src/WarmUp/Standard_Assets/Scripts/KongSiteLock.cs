/*
 * Switches to the empty scene on start unless the page's URL host matches the expected host.
 */
using UnityEngine;
using System;

[Serializable]
public class KongSiteLock : MonoBehaviour {
    public virtual void Start () {
        // The suffix guarantees element 2 exists; an empty URL yields "a", so the check fails.
        if ((Application.absoluteURL + "a/A/a").Split("/"[0])[2] != "chat.kongregate.com")
            Application.LoadLevel("EMPTY");
    }

    public virtual void Main () {
    }
}
