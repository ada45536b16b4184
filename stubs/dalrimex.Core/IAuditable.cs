// Stands in for the maker's core package (dalrimex.Core), which no registry serves.
namespace dalrimex.Core.Interfaces.Entity {

    /// <summary>
    /// The audit data of a row.
    /// </summary>
    public interface IAuditable {

        public DateTime CreatedAt { get; set; }

        public string? CreatedBy { get; set; }

        public DateTime? UpdatedAt { get; set; }

        public string? UpdatedBy { get; set; }
    }
}
