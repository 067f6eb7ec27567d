/*
 * Delegate for MediaPlayer events that passes the sending player and a video string.
 */
using System;

namespace Flash
{
    public delegate void MediaPlayerEventHandler(MediaPlayer sender, String video);
}
