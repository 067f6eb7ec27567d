/*
 * Three text sizing modes: autosize width, keep the minimum width, and autosize height.
 */
using Flash;
using Flash.Controls;
using FlashView.Animations;
using FlashView.Utils;
using UnityEngine;

namespace FlashView.Controls
{
    public enum FrameTextMode
    {
        AutosizeWidth,
        KeepMinWidth,
        AutosizeHeight
    }
}
