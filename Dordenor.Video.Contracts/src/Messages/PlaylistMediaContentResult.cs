/*
 * Describes a media content entry in a playlist and derives ContentType from TileId on each read.
 */
using System;

namespace Dordenor.Video.Contracts.Messages
{
    public class PlaylistMediaContentResult
    {
        public int Id { get; set; }

        public string Codename { get; set; }

        public string Title { get; set; }

        public string TileId  { get; set; }

        public string ContentType
        {
            get
            {
                // ContentType is the text before the first dot, so movie.42 gives movie, while a
                // null, empty or dot-free TileId gives an empty string.
                if (string.IsNullOrEmpty(TileId) || !TileId.Contains("."))
                {
                    return string.Empty;
                }

                return TileId.Split('.')[0];
            }
        }
    }
}
