// Stand-in for Unity's rendering, sound, animation and particle components. Nothing is drawn or
// played: each holds its state and logs what it would do.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class Mesh : Object { public Vector3[] vertices = new Vector3[0]; }
    public class Material : Object
    {
        public Color color = Color.white;
        public bool enableInstancing = true;
        public Vector2 mainTextureOffset;
        public void SetTextureOffset(string n, Vector2 v) { mainTextureOffset = v; }
        public Vector2 GetTextureOffset(string n) => mainTextureOffset;
        public void SetColor(string n, Color c) { color = c; }
    }

    public static class SystemInfo { public static bool supportsInstancing => true; }

    public static class Graphics
    {
        public static int instancedDraws;
        public static void DrawMeshInstanced(Mesh mesh, int sub, Material mat, Matrix4x4[] m, int count) { instancedDraws++; }
    }

    public class Renderer : Component
    {
        [SerializeField] bool _enabled = true;
        public bool enabled { get { return _enabled; } set { _enabled = value; } }
        public int sortingOrder;
        Material own;
        /// <summary>The first read gives this renderer a material of its own.</summary>
        public Material material
        {
            get { if (own == null) own = new Material(); return own; }
            set { own = value; }
        }
    }
    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
    public class MeshFilter : Component { public Mesh mesh; }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (var g in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    var c = g.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }
        /// <summary>A screen point (X, Y) is the ground point x = X, z = Y seen from above.</summary>
        public Ray ScreenPointToRay(Vector3 p) => new Ray(new Vector3(p.x, Physics.RayHeight, p.y), Vector3.down);
        public Vector3 ScreenToWorldPoint(Vector3 p) => p;
        public Vector3 WorldToScreenPoint(Vector3 p) => p;
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
        public Camera worldCamera;
        public int sortingOrder;
    }
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool interactable = true, blocksRaycasts = true;
    }

    public class AudioClip : Object { public float length = 1; }
    public class AudioListener : Behaviour { }
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; Debug.Log("[sound] play " + (clip != null ? clip.name : "none") + (loop ? " (loop)" : "")); }
        public void Stop() { if (isPlaying) Debug.Log("[sound] stop " + (clip != null ? clip.name : "none")); isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void PlayOneShot(AudioClip c) => PlayOneShot(c, 1);
        public void PlayOneShot(AudioClip c, float scale) => Debug.Log("[sound] shot " + (c != null ? c.name : "none"));
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        public string current;
        public void Play(string state) => Play(state, -1, 0);
        public void Play(string state, int layer) => Play(state, layer, 0);
        public void Play(string state, int layer, float t) { current = state; Debug.Log("[anim] " + name + " " + state); }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; Debug.Log("[fx] play " + name); }
        public void Play(bool children) => Play();
        public void Stop() { if (isPlaying) Debug.Log("[fx] stop " + name); isPlaying = false; }
        public void Stop(bool children) => Stop();
        public void Clear() { }
        public void Pause() { if (isPlaying) Debug.Log("[fx] pause " + name); isPlaying = false; }
    }
    public class ParticleSystemRenderer : Renderer { }
}
