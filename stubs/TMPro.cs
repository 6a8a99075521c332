// Stand-in for TextMesh Pro (TMPro): text components that hold their text and how many of its characters show.
using UnityEngine;

namespace TMPro
{
    public class TMP_Text : MonoBehaviour
    {
        public string text = string.Empty;
        public int maxVisibleCharacters = 99999;
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TextMeshPro : TMP_Text { }
}
