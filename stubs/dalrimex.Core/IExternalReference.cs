// Stands in for the maker's core package (dalrimex.Core), which no registry serves.
namespace dalrimex.Core.Interfaces.Entity {

    /// <summary>
    /// A reference to the row in an outside system.
    /// </summary>
    public interface IExternalReference {

        public string? ExternalReference { get; set; }
    }
}
