/*
 * Spawns NumberOfNPC text objects at the world origin in Start, each showing a yellow "@" at font
 * size 96. SpawnType 0 selects TextMeshPro; any other value selects the legacy TextMesh drawn with
 * TheFont.
 */
using UnityEngine;


namespace TMPro.Examples
{
    public class Benchmark03 : MonoBehaviour
    {
        public int SpawnType;

        public int NumberOfNPC = 12;

        public Font TheFont;

        void Awake()
        {
        }

        // Start is called before the first frame update
        void Start()
        {
            for (int i = 0; i < NumberOfNPC; i++)
            {
                // Checked per object, so all NumberOfNPC objects use the same renderer; with
                // NumberOfNPC 0 or less nothing is spawned.
                if (SpawnType == 0)
                {
                    GameObject go = new GameObject();
                    go.transform.position = Vector3.zero;

                    TextMeshPro textMeshPro = go.AddComponent<TextMeshPro>();

                    textMeshPro.alignment = TextAlignmentOptions.Center;
                    textMeshPro.fontSize = 96;
                    textMeshPro.text = "@";
                    textMeshPro.color = new Color32(255, 255, 0, 255);
                }
                else
                {
                    GameObject go = new GameObject();
                    go.transform.position = Vector3.zero;

                    TextMesh textMesh = go.AddComponent<TextMesh>();

                    // TheFont must be assigned here, as its material is read before the font is
                    // set; the renderer's shared material is set to that material.
                    textMesh.GetComponent<Renderer>().sharedMaterial = TheFont.material;
                    textMesh.font = TheFont;
                    textMesh.anchor = TextAnchor.MiddleCenter;

                    textMesh.fontSize = 96;

                    textMesh.color = new Color32(255, 255, 0, 255);
                    textMesh.text = "@"; 
                }
            }
        }


    }
}
