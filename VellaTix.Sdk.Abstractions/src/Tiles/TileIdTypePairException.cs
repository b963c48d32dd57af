/*
 * Plain exception subclass with the three usual constructors, each passing its message and inner
 * exception unchanged to Exception.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Tiles

{

	public class TileIdTypePairException : Exception

	{

        public TileIdTypePairException() { }



        public TileIdTypePairException(string message) : base(message) { }



        public TileIdTypePairException(string message, System.Exception innerException) : base(message, innerException) { }

    }

}
