// Stand-in for the Unity engine's UI package (UnityEngine.UI); it is not that package.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
    }

    /// <summary>A host clicks a button only while it is enabled; its image shows it.</summary>
    public class Button : Behaviour
    {
        public Image image = new Image();
    }
}
