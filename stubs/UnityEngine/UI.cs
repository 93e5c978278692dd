// Stand-in for the Unity engine's UI and event system types (a host program, not rebuilt here):
// they only keep their values.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
    }

    public class InputField : Behaviour
    {
        public string text = "";
        public bool interactable = true;

        public void ActivateInputField()
        {
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
