/*
 * Blinks a block cursor after the TextMesh's starting text, showing it during the first half of
 * each second.
 */
using System;
using UnityEngine;

[Serializable]
public class TextEndMark : MonoBehaviour
{
    private TextMesh TM;
    private string OrigText;
    private string NewText;
    private int TimeLast;
    public virtual void Start()
    {
        TM = (TextMesh)GetComponent(typeof(TextMesh));
        OrigText = TM.text;
        NewText = TM.text + "█";
    }
    public virtual void Update()
    {
        if (Mathf.Round(Time.time % 1) != 0)
            TM.text = OrigText;
        else
            TM.text = NewText;
    }
}
