/*
 * Declares GPost, a class with no members.
 */
using UnityEngine.Rendering.PostProcessing;

public class GPost
{

}
