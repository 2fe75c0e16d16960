/*
 * Scene singleton that passes Facebook share requests to CaltaVoLibHandler.
 */
using UnityEngine;

public class FacebookHandler : MonoBehaviour {
    private static FacebookHandler _instance;
    public static FacebookHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<FacebookHandler>();
            }
            return _instance;
        }
    }

    void Awake ()
    {        
        // Awake sets the instance directly, so the last instance to wake replaces any found
        // earlier.
        _instance = this;
    }   

    #region Instance methods
    public void Share ()
    {
        CaltaVoLibHandler.Instance.FBShare(string.Empty);
    }

    public void Share(string title, string url, string description = null)
    {
        // Only the description is forwarded; null or empty becomes an empty string.
        if(string.IsNullOrEmpty(description))
        {
            CaltaVoLibHandler.Instance.FBShare(string.Empty);
        }
        else
        {
            CaltaVoLibHandler.Instance.FBShare(description);
        }
    }
    #endregion
}
