/*
 * Builds the Loading scene: LoadingManager, which loads LoadingManager.SceneName, and CheckLoadingBG,
 * which switches on the loading picture of the selected level's fighter.
 */
using UnityEngine;

static class LoadingScene
{
    public static void Build()
    {
        GameObject root = SceneParts.Obj("LoadingCanvas");
        root.AddComponent<LoadingManager>();
        // CheckLoadingBG.Awake switches on one of these: [0] SuperMan, [1] Lara, [2] Spider.
        GameObject[] bgs = { SceneParts.Page("LoadingSuperMan", root), SceneParts.Page("LoadingLara", root), SceneParts.Page("LoadingSpider", root) };
        foreach (GameObject bg in bgs)
        {
            SceneParts.Image(bg.name + "Picture", bg);
            SceneParts.Text("LoadingText", bg, "Loading...");
        }
        root.AddComponent<CheckLoadingBG>().LoadingBG = bgs;
    }
}
