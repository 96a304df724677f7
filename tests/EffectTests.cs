/*
 * Checks visual effects: animated views and the post effect's on and off lines in the player
 * output, then single prefab parts run alone in a reset scene, and an effect's return to its pool.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("game statics")]
public class EffectTests
{
    [Fact]
    public void TheViewsEffectsAnimateAndTheLensEffectFollowsEachShow()
    {
        // Screen 0 comes after one second, screen 1 after opening the shop and tapping the ninth
        // item's buy button; the ray image turns from 60.5 to 122.0 degrees between them.
        var output = Play.Run("wait 1\nscreen\ntap menupanel/btn_shop\nwait 1\ntap shoppanel/scv_shop/view/content/item(Clone)#8/btn_buy\nwait 1\nscreen\n");
        var screens = Play.Screens(output);
        Assert.Contains("btn_next [button] scale 0.91", screens[0]);
        Assert.Contains("img_rays rot 60.5", screens[0]);
        Assert.Contains("img_rays rot 122.0", screens[1]);
        Assert.Contains("btn_pay #C7C7C7 [button off]", screens[1]);
        Assert.Contains("[post] effect on", output);
        Assert.Contains("[post] effect off", output);
    }

    [Fact]
    public void TheLensEffectPlaysOnAfterThePanelShows()
    {
        var output = Play.Run("tap menupanel/btn_shop\nwait 0.1\nscreen\nwait 1\n");
        // The output is cut at the tap and at the screen taken 0.1 s later: the effect is on by
        // then and not yet off, and it goes off during the last second.
        var shown = output.Substring(output.IndexOf("> tap menupanel/btn_shop"));
        Assert.Contains("[post] effect on", shown.Substring(0, shown.IndexOf("> screen")));
        Assert.DoesNotContain("[post] effect off", shown.Substring(0, shown.IndexOf("> screen")));
        Assert.Contains("[post] effect off", shown.Substring(shown.IndexOf("> wait 1")));
    }

    /// <summary>A copy of one object of a game prefab, alone in a fresh scene.</summary>
    static GameObject Part(string prefab, string path)
    {
        // Instantiating only the child found by path gives the copy no parent, so it runs alone in
        // the reset scene.
        var template = Resources.Load<GameObject>(prefab).transform.Find(path).gameObject;
        return (GameObject)Object.Instantiate(template);
    }

    [Fact]
    public void TheDecorationsOfTheGamesMoveWhatTheyDrive()
    {
        Engine.Reset();
        Game.data = GJson.FromRes<GameData>(C.path_game_data);
        C.config = Game.data.config;
        var clouds = Part("obj/game6", "scene/clouds");
        var ice = Part("obj/game2", "ice_bg");
        var flag = Part("obj/game3", "flag");
        var stars = Part("obj/game4", "stars");
        Part("obj/game4", "grass");
        // Instanced draws are counted from here, so the check sees only the 60 added during the
        // one second of frames.
        int draws = Graphics.instancedDraws;
        Engine.Run(1);
        Assert.Equal(5f, clouds.transform.eulerAngles.z, 1);
        Assert.True(ice.transform.GetChild(0).GetComponent<MeshRenderer>().material.mainTextureOffset.x < 0);
        Assert.Equal(90f, flag.transform.eulerAngles.x, 1);
        Assert.NotEqual(1f, stars.GetComponent<RandomStar>().sp.color.a);
        Assert.Equal(draws + 60, Graphics.instancedDraws);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AnEffectGoesBackToItsPoolAfterASecond()
    {
        Engine.Reset();
        var pool = Part("obj/game3", "pool_win");
        // The rename gives the copy the name that GPool.Get and GFx.Play look up below.
        pool.name = "pool_win";
        GPool.Init();
        var fx = pool.transform.GetChild(0);
        GFx.Play("pool_win", Vector3.one);
        Assert.False(GPool.Get("pool_win").queue.Contains(fx));
        Assert.True(fx.GetComponent<ParticleSystem>().isPlaying);
        // Half a second in, the effect is still out of the pool; after 1.1 s in all it is back.
        Engine.Run(0.5f);
        Assert.False(GPool.Get("pool_win").queue.Contains(fx));
        Engine.Run(0.6f);
        Assert.True(GPool.Get("pool_win").queue.Contains(fx));
    }
}
