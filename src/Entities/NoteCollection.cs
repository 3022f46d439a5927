/*
 * Observable collection of notes keyed by TimeStamp, so two notes with an identical stamp share a
 * key.
 */
using Zalbevia.Rave.Collections;
using System;

namespace Zalbevia.Rave.Entities
{
    [Serializable]
    public class NoteCollection : ObservableKeyedCollection<DateTime, Note>
    {
        protected override DateTime GetKeyForItem(Note item)
        {
            return item.TimeStamp;
        }
    }
}
