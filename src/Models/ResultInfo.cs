using SimpleBackup.Core.Models;

namespace SimpleBackup.Models
{
    /// <summary>
    /// Contains information on a backup processing result.
    /// </summary>
    public class ResultInfo : IResultInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ResultInfo"/> class.
        /// </summary>
        /// <param name="category">The result category.</param>
        /// <param name="description">The detail information about result.</param>
        /// <returns>
        /// An instance of <see cref="ResultInfo"/>.
        /// </returns>
        public ResultInfo(BackupState category, string description)
        {
            Category = category;
            // A null description is stored as an empty string, so readers never see null.
            Description = description ?? string.Empty;
        }

        /// <summary>
        /// Gets a category type.
        /// </summary>
        public BackupState Category { get; private set; }

        /// <summary>
        /// Gets a long description of the result.
        /// </summary>
        public string Description { get; private set; }
    }
}
