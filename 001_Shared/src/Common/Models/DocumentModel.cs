/*
 * Builds the editable model of a document entity: scalar fields, customer and delivery address
 * models, and three child collections kept in sync with the entity's lists. Document lines are
 * also split into two read-only views, component lines and finished-product lines, by each line's
 * DocumentLineType. The views are filled once in the constructor and then kept current by a
 * CollectionChanged handler on DocumentLines. That handler is attached after SyncCollection, so
 * for each change the entity list is updated before the views. Property changes on any line are
 * re-raised through DocumentLinePropertyChanged, and every child change also sets IsChanged.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;
using Shared.Common.Models;

namespace Shared.Common.Models;

public partial class DocumentModel : BaseEntityModel<Document,DocumentModel>, IFactory<Document, DocumentModel>
{
    /// <summary>
    /// Copied once from the entity; the other scalar properties are not filled from the entity in
    /// this constructor.
    /// </summary>
    public Guid? Id { get; }
    public Guid? DocumentTypeId { get; private set; }
    public string? DocumentTypeCode { get; private set; }
    public string? DocumentTypeDescription { get; private set; }
    public Guid? SeriesId { get; private set; }
    public string? SeriesCode { get; private set; }
    /// <summary>
    /// Plain auto-properties such as this raise no PropertyChanged, so setting them leaves
    /// IsChanged unchanged; only the generated observable properties below do.
    /// </summary>
    public int Number { get; set; }
    public Guid? DocumentStatusId { get; private set; }
    public string? Barcode { get; }
    public DateTime Date { get; set; }
    public DateTime? PlannedProductionDate { get; set; }
    public Guid? RelatedDocumentId { get; private set; }
    public Guid? OriginLocationId { get; private set; }
    public string? OriginLocationName { get; private set; }
    public string? OriginLocationAddress { get; private set; }
    public string? OriginLocationCity { get; private set; }
    public string? OriginLocationPostalCode { get; private set; }
    public string? OriginLocationCountryName { get; private set; }
    public Guid? CustomerId { get; private set; }
    public string? CustomerName { get; private set; }
    public Guid? DeliveryCustomerAddressId { get; private set; }
    public Guid? SupplierId { get; private set; }
    public string? SupplierName { get; private set; }
    public string? SupplierDocumentReference { get; set; }
    public string? CustomerDocumentReference { get; set; }
    public Guid? DestinationLocationId { get; private set; }
    public string? DestinationLocationName { get; private set; }
    public string? DestinationLocationAddress { get; private set; }
    public string? DestinationLocationCity { get; private set; }
    public string? DestinationLocationPostalCode { get; private set; }
    public string? DestinationLocationCountryName { get; private set; }
    public Guid? ProductId { get; private set; }
    public Guid? BOMId { get; private set; }
    public Guid? ProductPackagingId { get; private set; }
    public Guid? EggGraderId { get; private set; }
    public Guid? CarrierId { get; private set; }
    public string? LicensePlate { get; set; }
    public Guid? DriverId { get; private set; }
    public string? DriverName { get; private set; }
    public Guid? VehicleId { get; private set; }
    public string? VehicleModel { get; private set; }
    public string? VehicleLicensePlate { get; private set; }
    public DateTime? LayDate { get; set; }
    public DateTime? ProductionDate { get; set; }
    public DateTime? DispatchDate { get; set; }
    public DateTime? EstimatedArrivalDate { get; set; }
    public DateTime? ShipmentDate { get; set; }
    public DateTime? PromisedDeliveryDate { get; set; }
    public decimal QuantityPlanned { get; set; }
    public decimal QuantityProduced { get; set; }
    public DocumentType DocumentType { get; set; }
    public Series Series { get; set; }
    public DocumentStatus DocumentStatus { get; set; }
    public Document RelatedDocument { get; set; }
    public Supplier Supplier { get; set; }
    public Location OriginLocation { get; set; }
    public Location DestinationLocation { get; set; }
    public Product Product { get; set; }
    public BOM BOM { get; set; }
    public ProductPackaging ProductPackaging { get; set; }
    public EggGrader EggGrader { get; set; }
    public Carrier Carrier { get; set; }
    public Driver Driver { get; set; }
    public Vehicle Vehicle { get; set; }
    public List<HandlingUnit> HandlingUnits { get; }
    public ObservableCollection<DocumentLineModel> DocumentLines { get; }
    public ObservableCollection<PackagingMaterialAllocationModel> PackagingMaterialAllocations { get; }
    public ObservableCollection<DocumentProductionBatchModel> DocumentProductionBatches { get; }
    /// <summary>
    /// A read-only wrapper over the private list below; callers can observe changes to it but
    /// cannot change it.
    /// </summary>
    public ReadOnlyObservableCollection<DocumentLineModel> ComponentLines { get; }
    public ReadOnlyObservableCollection<DocumentLineModel> FinishedProductLines { get; }

    /// <summary>
    /// Hold the lines whose type was Component or FinishedProduct when they were added or the views
    /// were rebuilt; lines of any other type appear in neither list.
    /// </summary>
    private readonly ObservableCollection<DocumentLineModel> _componentLines;
    private readonly ObservableCollection<DocumentLineModel> _finishedProductLines;

    /// <summary>
    /// Set through the generated Customer property, a change raises PropertyChanged and so sets
    /// IsChanged.
    /// </summary>
    [ObservableProperty]
    private CustomerModel? _customer;

    [ObservableProperty]
    private CustomerAddressModel? _deliveryCustomerAddress;
    
    /// <summary>
    /// Excluded by name in the base OnPropertyChanged, so selecting a document does not mark it
    /// changed.
    /// </summary>
    [ObservableProperty]
    private bool isSelected;
    
    [ObservableProperty]
    public bool isLocked;
    
    /// <summary>
    /// Raised with the line model as sender, after the sync wrapper has already set this document's
    /// IsChanged.
    /// </summary>
    public event PropertyChangedEventHandler? DocumentLinePropertyChanged;
    
    public DocumentModel(Document document) : base(document)
    {
        Id = document.Id;
        _componentLines = new ObservableCollection<DocumentLineModel>();
        _finishedProductLines = new ObservableCollection<DocumentLineModel>();
        DocumentLines = new ObservableCollection<DocumentLineModel>();
        PackagingMaterialAllocations = new ObservableCollection<PackagingMaterialAllocationModel>();
        DocumentProductionBatches = new ObservableCollection<DocumentProductionBatchModel>();
        
        // Assigning the backing field skips change notification, so building the model does not
        // set IsChanged.
        if (document.Customer != null) _customer = new CustomerModel(document.Customer);
        if (document.DeliveryCustomerAddress != null) _deliveryCustomerAddress = new CustomerAddressModel(document.DeliveryCustomerAddress);
            
        // The new empty list is stored on the entity itself, so lines added to the model later
        // reach the entity.
        document.DocumentLines ??= new List<DocumentLine>();
        // Fills DocumentLines from the entity lines and forwards each line's property changes to
        // OnDocumentLineChanged.
        SyncCollection(document.DocumentLines, DocumentLines, OnDocumentLineChanged);
        document.PackagingMaterialAllocations ??= new List<PackagingMaterialAllocation>();
        SyncCollection(document.PackagingMaterialAllocations, PackagingMaterialAllocations);
        document.DocumentProductionBatches ??= new List<DocumentProductionBatch>();
        SyncCollection(document.DocumentProductionBatches, DocumentProductionBatches);
        
        ComponentLines = new ReadOnlyObservableCollection<DocumentLineModel>(_componentLines);
        FinishedProductLines = new ReadOnlyObservableCollection<DocumentLineModel>(_finishedProductLines);
        
        // Lines added by the sync above arrived before the CollectionChanged handler below
        // existed, so the views are filled here once.
        foreach (var line in DocumentLines)
        {
            if (line.DocumentLineType == Shared.Data.Enums.DocumentLineType.Component) _componentLines.Add(line);
            if (line.DocumentLineType == Shared.Data.Enums.DocumentLineType.FinishedProduct) _finishedProductLines.Add(line);
        }
        
        DocumentLines.CollectionChanged += (s, e) =>
        {
            switch (e.Action)
            {
                // A line's type is read only when it is added; changing DocumentLineType later
                // does not move the line to the other view.
                case NotifyCollectionChangedAction.Add when e.NewItems is not null:
                    foreach (DocumentLineModel dl in e.NewItems)
                    {
                        if (dl.DocumentLineType == Shared.Data.Enums.DocumentLineType.Component) _componentLines.Add(dl);
                        if (dl.DocumentLineType == Shared.Data.Enums.DocumentLineType.FinishedProduct) _finishedProductLines.Add(dl);
                    }
                    break;
                // Removal uses the line's current type, so a line whose type changed after it was
                // added stays in the view it was put in.
                case NotifyCollectionChangedAction.Remove when e.OldItems is not null:
                    foreach (DocumentLineModel dl in e.OldItems)
                    {
                        if (dl.DocumentLineType == Shared.Data.Enums.DocumentLineType.Component) _componentLines.Remove(dl);
                        if (dl.DocumentLineType == Shared.Data.Enums.DocumentLineType.FinishedProduct) _finishedProductLines.Remove(dl);
                    }
                    break;
                // Both views are rebuilt from the whole DocumentLines list in its current order.
                // Move is not handled, so a move leaves the order of the views unchanged.
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Reset:
                    _componentLines.Clear();
                    _finishedProductLines.Clear();
                    foreach (var dl in DocumentLines)
                    {
                        if (dl.DocumentLineType == Shared.Data.Enums.DocumentLineType.Component) _componentLines.Add(dl);
                        if (dl.DocumentLineType == Shared.Data.Enums.DocumentLineType.FinishedProduct) _finishedProductLines.Add(dl);
                    }
                    break;
            }
        };
    }
    
    /// <summary>
    /// Static factory that lets generic code such as CollectionSync create a model from an entity
    /// with TModel.New.
    /// </summary>
    public static DocumentModel New(Document e) => new(e);

    /// <summary>
    /// Re-raises the change without its own IsChanged update, since the SyncCollection wrapper has
    /// already done that.
    /// </summary>
    private void OnDocumentLineChanged(object? sender, PropertyChangedEventArgs e)
    {
        DocumentLinePropertyChanged?.Invoke(sender, e);
    }
}
