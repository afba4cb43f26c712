using System;

namespace SimpleBackup.Core.Utilities
{
    /// <summary>
    /// A pair of item ID and index.
    /// </summary>
    public class IdIndexPair
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IdIndexPair"/> class.
        /// </summary>
        /// <param name="id">The item ID.</param>
        /// <param name="index">The zero based index of the item.</param>
        /// <returns>
        /// An instance of <see cref="IdIndexPair"/> class.
        /// </returns>
        public IdIndexPair(Guid id, int index)
        {
            // An all-zero GUID is rejected, so every pair carries a real item ID.
            if (id == default(Guid))
            {
                throw new ArgumentException("The provided GUID is zero.", "id");
            }

            // Zero is allowed because the index is zero-based; only negative values throw.
            if (index < 0)
            {
                throw new ArgumentException("The provided index is a minus value.", "index");
            }

            Id = id;
            Index = index;
        }

        /// <summary>
        /// Gets the item Id.
        /// </summary>
        public Guid Id { get; private set; }

        /// <summary>
        /// Gets the zero based index of the item.
        /// </summary>
        public int Index { get; private set; }
    }
}
