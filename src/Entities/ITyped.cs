/*
 * Declares a read-only Type property exposing a ResourceKey for implementers.
 */
using System;
using Zalbevia.Rave;
using Zalbevia.Rave.Collections;

namespace Zalbevia.Rave.Entities
{
    public interface ITyped
    {
        ResourceKey Type { get; }
    }
}
