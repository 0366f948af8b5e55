/*
 * Serializable speaker names and lines, which DialogManager consumes one name per line.
 */
using System;
using UnityEngine;

[Serializable]
public class Dialog
{
    public string[] name;
    [TextArea(3, 10)]
    public string[] sentences;
}
