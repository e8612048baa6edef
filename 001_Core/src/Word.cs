using System;
using System.Linq;
using System.Collections.ObjectModel;

namespace Core
{
    /// <summary>
    /// This class describes a word, which is either a term or a definition.
    /// The word contains data, of a data type, and a collection of its neighbours.
    /// </summary>
    [Serializable]
    public class Word<T>
    {
        public Word(T data)
            : this(data, null)
        { }

        private T data;
        /// <summary>
        /// The name keeps the same spelling in the constructor parameter and in addNeightbour.
        /// </summary>
        private Collection<T> neightbours = null;

        /// <summary>
        /// A passed collection is kept as it is, not copied, so later changes by the caller show up
        /// here.
        /// </summary>
        public Word(T data, Collection<T> neightbours)
        {
            this.data = data;
            if (neightbours == null)
                this.neightbours = new Collection<T>();
            else
                this.neightbours = neightbours;
        }

        public T Value
        {
            get { return data; }
            set { data = value; }
        }

        public Collection<T> Neighbours
        {
            get { return neightbours; }
            set { neightbours = value; }
        }

        /// <summary>
        /// Adds the specified neightbour.
        /// </summary>
        /// <param name="neightbour">The neightbour.</param>
        public void addNeightbour(T neightbour)
        {
            // Keeps neighbours free of duplicates; the check is a linear scan.
            if (!neightbours.Contains(neightbour))
                neightbours.Add(neightbour);
        }
    }
}
