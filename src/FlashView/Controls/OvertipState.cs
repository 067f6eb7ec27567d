/*
 * Flag set: Upgrade (1) and UnsoulBound (2) combine to 3, and None is 0.
 */
using System;
using ViewModel.Entities;

namespace FlashView.Controls
{
    [Flags]
    public enum OvertipState
    {
        None =         0,
        Upgrade =           1,
        UnsoulBound = 2
    }
}
