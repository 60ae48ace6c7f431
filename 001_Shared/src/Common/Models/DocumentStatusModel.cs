/*
 * Models a document status as an observable object with a code and a description; both are plain
 * auto-properties, so setting them raises no change notification.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;
using Shared.Data.Enums;

namespace Shared.Common.Models;

public class DocumentStatusModel : ObservableValidator
{
    private readonly DocumentStatus _documentStatus;
    public Guid? Id { get; }
    
    public string Code { get; set; }
    public string Description { get; set; }
}
