/*
 * Builds the Loading scene: LoadingManager, which loads LoadingManager.SceneName, and CheckLoadingBG,
 * which switches on the loading picture of the selected level's fighter.
 */
using UnityEngine;

static class LoadingScene
{
    public static void Build()
    {
        GameObject root = B.Obj("LoadingCanvas");
        root.AddComponent<LoadingManager>();
        // CheckLoadingBG.Awake switches on one of these: [0] SuperMan, [1] Lara, [2] Spider.
        GameObject[] bgs = { B.Page("LoadingSuperMan", root), B.Page("LoadingLara", root), B.Page("LoadingSpider", root) };
        foreach (GameObject bg in bgs)
        {
            B.Image(bg.name + "Picture", bg);
            B.Text("LoadingText", bg, "Loading...");
        }
        root.AddComponent<CheckLoadingBG>().LoadingBG = bgs;
    }
}
