// Stand-ins for the outside packages the scripts use that no registry serves: TextMesh Pro (TMPro),
// Spine's Unity runtime (Spine, Spine.Unity), EasyTouch's namespace, Unity's sprite atlas (U2D) and
// post-processing stack, the toast plug-in, and the Tencent GDT ad SDK. Nothing is drawn or shown:
// each holds its state and logs what it would do. The ad SDK is plain: an ad loads on the next
// frame; showing it reports shown, rewarded (reward videos) and closed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TMPro
{
    public class TMP_Text : UnityEngine.UI.MaskableGraphic
    {
        public string text = "";
        public float fontSize = 36;
    }
    public class TextMeshProUGUI : TMP_Text { }
}

namespace Spine
{
    public class TrackEntry { }
    public class AnimationState
    {
        internal string owner;
        public TrackEntry SetAnimation(int track, string name, bool loop)
        {
            // Any animation name is accepted and only logged, while Spine's runtime throws when
            // the skeleton data has no animation of that name.
            Debug.Log("[spine] " + owner + " " + name + (loop ? " (loop)" : ""));
            return new TrackEntry();
        }
    }
}

namespace Spine.Unity
{
    /// <summary>A skeleton asset: a blank placeholder named after its path.</summary>
    public class SkeletonDataAsset : ScriptableObject { }

    public class SkeletonAnimation : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        readonly Spine.AnimationState st = new Spine.AnimationState();
        public Spine.AnimationState state { get { st.owner = name + ":" + (skeletonDataAsset != null ? skeletonDataAsset.name : "none"); return st; } }
        public Spine.AnimationState AnimationState => state;
        /// <summary>
        /// Empty here, while in Spine's runtime this builds the skeleton and its animation state
        /// from the data asset.
        /// </summary>
        public void Initialize(bool overwrite) { }
    }

    public class SkeletonGraphic : UnityEngine.UI.MaskableGraphic
    {
        public SkeletonDataAsset skeletonDataAsset;
        readonly Spine.AnimationState st = new Spine.AnimationState();
        public Spine.AnimationState AnimationState { get { st.owner = name + ":" + (skeletonDataAsset != null ? skeletonDataAsset.name : "none"); return st; } }
        public void Initialize(bool overwrite) { }
    }
}

namespace HedgehogTeam.EasyTouch
{
    /// <summary>Only the namespace is used by the scripts.</summary>
    internal static class EasyTouch { }
}

namespace UnityEngine.U2D
{
    /// <summary>Only the namespace is used by the scripts.</summary>
    internal class SpriteAtlas : Object { }
}

namespace UnityEngine.Rendering.PostProcessing
{
    public class ParameterOverride<T>
    {
        public T value;
        public void Override(T x)
        {
            if (x is bool on && !Equals(value, x)) Debug.Log("[post] effect " + (on ? "on" : "off"));
            // The post-processing stack's Override also sets overrideState to true; this stub has
            // no such flag and only stores the value.
            value = x;
        }
        public static implicit operator T(ParameterOverride<T> p) => p.value;
    }
    [Serializable] public sealed class FloatParameter : ParameterOverride<float> { }
    [Serializable] public sealed class BoolParameter : ParameterOverride<bool> { }

    public class PostProcessEffectSettings : ScriptableObject
    {
        public BoolParameter enabled = new BoolParameter();
    }
    public sealed class LensDistortion : PostProcessEffectSettings { public FloatParameter intensity = new FloatParameter(); }
    public sealed class ChromaticAberration : PostProcessEffectSettings { public FloatParameter intensity = new FloatParameter(); }

    public class PostProcessProfile : ScriptableObject
    {
        public List<PostProcessEffectSettings> settings = new List<PostProcessEffectSettings>();
        /// <summary>The profile's effect of that kind, added on first asking.</summary>
        public T GetSetting<T>() where T : PostProcessEffectSettings
        {
            foreach (var s in settings) if (s is T t) return t;
            // A missing kind is created and added to the profile here, while the post-processing
            // stack's GetSetting returns null for it.
            var n = (T)Activator.CreateInstance(typeof(T), true);
            settings.Add(n);
            return n;
        }
    }
    public class PostProcessVolume : MonoBehaviour
    {
        public float weight = 1;
        public PostProcessProfile profile = new PostProcessProfile();
    }
}

namespace ToastPlugin
{
    public static class ToastHelper
    {
        public static void ShowToast(string text, bool longTime) => Debug.Log("[toast] " + text);
    }
}

namespace Tencent.GDT
{
    public class AdError
    {
        readonly int code; readonly string msg;
        public AdError(int code, string msg) { this.code = code; this.msg = msg; }
        public int GetErrorCode() => code;
        public string GetErrorMsg() => msg;
    }

    public interface IRewardVideoAdListener
    {
        void OnAdLoaded(); void OnVideoCached(); void OnAdShown(); void OnAdExposured();
        void OnRewarded(Dictionary<string, string> rewardData); void OnAdClicked(); void OnVideoCompleted();
        void OnAdClosed(); void OnError(AdError error);
    }

    public interface IUnifiedInterstitialAdListener
    {
        void OnAdLoaded(); void OnError(AdError error); void OnAdShown(); void OnAdExposured(); void OnAdClicked();
        void OnAdLeaveApp(); void OnAdClosed(); void OnAdRenderSuccess(); void OnAdRenderFail(); void OnVideoCached();
        void OnVideoInit(); void OnVideoLoading(); void OnVideoStarted(); void OnVideoPaused(); void OnVideoCompleted();
        void OnVideoError(); void OnVideoDetailPageShown(); void OnVideoDetailPageClosed();
    }

    /// <summary>Loads on the next frame.</summary>
    internal static class AdLoader
    {
        static readonly List<Action> next = new List<Action>();
        static bool hooked;
        internal static void NextFrame(Action a)
        {
            if (!hooked) { hooked = true; Engine.OnFrame += Run; }
            next.Add(a);
        }
        static void Run()
        {
            var now = next.ToArray(); next.Clear();
            foreach (var a in now) a();
        }
        internal static void Clear() => next.Clear();
    }

    public class RewardVideoAd
    {
        readonly string posId; IRewardVideoAdListener listener; bool loaded;
        public RewardVideoAd(string posId) { this.posId = posId; }
        public void SetListener(IRewardVideoAdListener l) { listener = l; }
        public void SetVideoMuted(bool m) { }
        public void LoadAd()
        {
            Debug.Log("[ad] load reward video " + posId);
            AdLoader.NextFrame(() => { loaded = true; listener?.OnAdLoaded(); listener?.OnVideoCached(); });
        }
        public int GetECPM() => 0;
        public string GetECPMLevel() => "";
        public void ShowAD()
        {
            if (!loaded) { listener?.OnError(new AdError(5002, "not loaded")); return; }
            loaded = false;
            Debug.Log("[ad] show reward video " + posId);
            listener?.OnAdShown(); listener?.OnAdExposured(); listener?.OnVideoCompleted();
            listener?.OnRewarded(new Dictionary<string, string> { { "transId", posId } });
            Debug.Log("[ad] close reward video " + posId);
            listener?.OnAdClosed();
        }
    }

    public class UnifiedInterstitialAd
    {
        readonly string posId; IUnifiedInterstitialAdListener listener; bool loaded;
        public UnifiedInterstitialAd(string posId) { this.posId = posId; }
        public void SetListener(IUnifiedInterstitialAdListener l) { listener = l; }
        public void SetVideoMuted(bool m) { }
        public void LoadAd()
        {
            Debug.Log("[ad] load interstitial " + posId);
            AdLoader.NextFrame(() => { loaded = true; listener?.OnAdLoaded(); });
        }
        public void LoadFullScreenAd() => LoadAd();
        public int GetECPM() => 0;
        public string GetECPMLevel() => "";
        public void Show()
        {
            if (!loaded) { listener?.OnError(new AdError(4014, "not loaded")); return; }
            loaded = false;
            Debug.Log("[ad] show interstitial " + posId);
            listener?.OnAdShown(); listener?.OnAdExposured();
            Debug.Log("[ad] close interstitial " + posId);
            listener?.OnAdClosed();
        }
        public void ShowFullScreenAd() => Show();
    }
}
