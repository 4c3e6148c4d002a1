// Stand-in of the Unity engine (UnityEngine): Behaviour, a component that can be enabled and disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                MonoBehaviour mb = this as MonoBehaviour;
                if (mb != null && mb.awoken && go.activeInHierarchy)
                    mb.callMessage(value ? "OnEnable" : "OnDisable");
            }
        }

        internal bool isActiveAndEnabled { get { return _enabled && go.activeInHierarchy; } }
    }
}
