/*
 * The store's social buttons (like, follow, Instagram follow, subscribe): each opens its page and
 * is remembered in PlayerPrefs; a button's status stays true until the player has used it.
 */
using UnityEngine;

public class SocialButtonEvents : MonoBehaviour
{
    public static SocialButtonEvents Instance;

    void Awake()
    {
        Instance = this;
    }

    public void LikeGame()
    {
        Open(SocialEnumType.Like, "https://www.example.com/game/like");
    }

    public void Follow()
    {
        Open(SocialEnumType.Follow, "https://www.example.com/game/follow");
    }

    public void InstagramFollow()
    {
        Open(SocialEnumType.InstagramFollow, "https://www.example.com/game/instagram");
    }

    public void Subscribe()
    {
        Open(SocialEnumType.Subscribe, "https://www.example.com/game/subscribe");
    }

    /// <summary>
    /// True while the button has not been used yet.
    /// </summary>
    public bool getSocialButtonsStatus(SocialEnumType type)
    {
        return !PlayerPrefs.HasKey(Key(type));
    }

    void Open(SocialEnumType type, string url)
    {
        Application.OpenURL(url);
        PlayerPrefs.SetString(Key(type), "Done");
    }

    static string Key(SocialEnumType type)
    {
        return "SocialDoneA_" + type;
    }
}
