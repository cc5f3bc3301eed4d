// Stand-in for FairyGUI's DisplayObject (the FairyGUI UI library is not here): the engine object behind a GObject.
using UnityEngine;

namespace FairyGUI
{
    public partial class DisplayObject
    {
        public GameObject gameObject { get; private set; }

        public DisplayObject(string name)
        {
            gameObject = new GameObject(name);
        }

        public string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }
    }
}
