/*
 * Streams a movie from a URL: the constructor immediately starts the main player's
 * LoadMovieFromUrl coroutine with this loader. That coroutine calls OnReadyStream, which stores
 * the texture and then fires the streamed callback.
 */
using System;
using UnityEngine;

namespace Flash.Utils
{
    public class MovieLoader : WWWLoader
    {
        private MovieTexture _movie;

        private Action<MovieLoader> _actionStreamed;

        public MovieLoader(string url, Action<WWWLoader> actionFinished, Action<MovieLoader> actionStreamed)
            : base(url, actionFinished)
        {
            _actionStreamed = actionStreamed;

            // Loading starts inside the constructor, so the callback field is set first. Movie
            // stays null until OnReadyStream runs.
            UniFlashPlayer.MainFlashPlayer.StartCoroutine(UniFlashPlayer.MainFlashPlayer.LoadMovieFromUrl(this));
        }

        public MovieTexture Movie
        {
            get { return _movie; }
        }

        public override string ToString()
        {
            return base.ToString() + "; Movie :" + Movie;
        }

        /// <summary>
        ///     Слушатель callback'a метода LoadMovieFromURL
        /// </summary>
        public void OnReadyStream(MovieTexture movie)
        {
            // The texture is stored before the callback so the handler can read Movie.
            _movie = movie;
            _actionStreamed.Invoke(this);
        }
    }
}
