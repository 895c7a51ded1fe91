// Stand-in for the maker's common library (Fenlalio.CommonLibrary), written from what src/ calls.
namespace Fenlalio.CommonLibrary.Services.Contracts.Communications.Generated {
    public enum ContentTypeDataContract { Text, Xml, Binary }

    public enum PriorityDataContract { Low, Normal, High }
}
