// Stand-in of the Unity engine (UnityEngine): Animator, a plain value (nothing is animated).
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public void Play(string stateName) { }
    }
}
