/*
 * A website entry: a free-text Description plus a type whose key points into the "URLTypes"
 * resource dictionary, fetched lazily by ResourceKey.Factory.
 */
using Zalbevia.Rave.Collections;
using System;

namespace Zalbevia.Rave.Entities
{
    [Serializable]
    public class Website : ITyped
    {
        private ResourceKey _type;
        public ResourceKey Type { get { return ResourceKey.Factory(ref _type, "URLTypes"); } }

        private string _description;
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
    }
}
