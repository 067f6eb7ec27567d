/*
 * Flag set of eight restriction bits, from 0x01 to 0x80; for example, NotHired plus
 * TamburNotUnique gives 0x14, and None is 0.
 */
using System;

namespace FlashView.Controls
{
    [Flags]
    internal enum RestrictionReason
    {
        None = 0,
        NotFullTalentSet = 0x01,
        TamburInvalidRating = 0x02,
        TamburNotUnique = 0x04,
        NoValidByMap = 0x08,
        NotHired = 0x10,
        TamburHeroLocked = 0x20,
        TavernHeroLocked = 0x40,

        NotEnoughForceForMap = 0x80,
    }
}
