/*
 * Wraps a data entity in an observable, validatable model that records in IsChanged whether
 * anything on it has changed since it was built. Any raised property change marks the model
 * changed, except changes to IsChanged, IsSelected and IsLocked. SyncCollection ties an entity's
 * child collection to an ObservableCollection of child models through a private CollectionSync.
 * Each sync mirrors model adds, removes and resets into the entity collection and forwards child
 * events so the parent is also marked changed. The syncs are kept in a shared list, and Dispose
 * detaches them.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;

namespace Shared.Common.Models;

public abstract partial class BaseEntityModel<TEntity, TModel> : ObservableValidator, IDisposable
    where TEntity : class
    where TModel : IFactory<TEntity, TModel>
{
    /// <summary>
    /// Held by reference, and GetEntity hands out this same instance, so a parent's CollectionSync
    /// can add it to or remove it from the parent entity's child collection.
    /// </summary>
    protected readonly TEntity _entity;
    /// <summary>
    /// Holds the CollectionSync objects created by SyncCollection, in creation order.
    /// </summary>
    private readonly List<IDisposable> _disposables = new();
    private bool _disposed;
    
    /// <summary>
    /// Nothing shown here resets this to false; it is only ever set to true.
    /// </summary>
    [ObservableProperty]
    private bool isChanged;

    protected BaseEntityModel(TEntity entity)
    {
        _entity = entity;
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public virtual void Dispose(bool disposing)
    {
        if (_disposed) return;
        // The flag is set before any child is disposed, so a second Dispose call, even a
        // re-entrant one, returns at the check above.
        _disposed = true;
        
        // When called with false, only the flag is set and the syncs stay attached.
        if (!disposing) return;

        // Dispose children in reverse order (LIFO)
        for (int i = _disposables.Count - 1; i >= 0; i--)
        {
            _disposables[i].Dispose();
        }
        
        _disposables.Clear();
    }

    protected override void OnPropertyChanged(PropertyChangedEventArgs e)
    {
        base.OnPropertyChanged(e);
        // Setting IsChanged raises PropertyChanged for IsChanged, and that name is excluded here,
        // so the call does not recurse; selection and lock state are excluded so they do not count
        // as edits.
        if (e.PropertyName is not (nameof(IsChanged) or nameof(DocumentModel.IsSelected) or nameof(DocumentModel.IsLocked))) IsChanged = true;
    }
    
    public TEntity GetEntity() => _entity;
    
    private sealed partial class CollectionSync<TRelatedEntity, TRelatedModel> : IDisposable where TRelatedEntity : class where  TRelatedModel: BaseEntityModel<TRelatedEntity, TRelatedModel>, IFactory<TRelatedEntity, TRelatedModel>
    {
        /// <summary>
        /// Either the sync's own parent entity collection or the entity's list that the model
        /// collection is mirrored into.
        /// </summary>
        private readonly ICollection<TRelatedEntity> _entityCollection;
        private readonly ObservableCollection<TRelatedModel> _modelCollection;
        private readonly Action<object?, PropertyChangedEventArgs> _onItemPropertyChanged;
        private readonly Action<object?, NotifyCollectionChangedEventArgs> _onCollectionChanged;
        /// <summary>
        /// Snapshot of the models that currently carry a subscription; a Reset event has no
        /// OldItems, so this is the only way to unsubscribe the models that were removed.
        /// </summary>
        private List<TRelatedModel> _subscribedModels;

        public CollectionSync(
            ICollection<TRelatedEntity> entityCollection,
            ObservableCollection<TRelatedModel> modelCollection,
            Action<object?, PropertyChangedEventArgs> onItemPropertyChanged,
            Action<object?, NotifyCollectionChangedEventArgs> onCollectionChanged)
        {
            _entityCollection = entityCollection;
            _modelCollection = modelCollection;
            _onItemPropertyChanged = onItemPropertyChanged;
            _onCollectionChanged = onCollectionChanged;

            // Models are appended to whatever the model collection already holds; it is not
            // cleared first.
            foreach (var entity in _entityCollection)
            {
                var model = TRelatedModel.New(entity);
                model.PropertyChanged += Model_PropertyChanged;
                _modelCollection.Add(model);
            }

            _subscribedModels = _modelCollection.ToList();
            // Subscribed only after the initial fill, so filling the model collection is not
            // echoed back into the entity collection.
            _modelCollection.CollectionChanged += ModelCollection_CollectionChanged;
        }
        
        private void Model_PropertyChanged(object? sender, PropertyChangedEventArgs e) 
            => _onItemPropertyChanged?.Invoke(sender, e);

        private void ModelCollection_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            // A move only reorders models; the entity collection and subscriptions stay as they
            // are, and only the callback is invoked.
            if (e.Action == NotifyCollectionChangedAction.Move)
            {
                _onCollectionChanged?.Invoke(sender, e);
                return;
            }

            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                // Unsubscribe everything
                foreach (TRelatedModel m in _subscribedModels)
                {
                    m.PropertyChanged -= Model_PropertyChanged;
                }

                // After a Reset the entity collection is rebuilt from the models, in model order.
                _entityCollection.Clear();

                // Re-subscribe and sync
                foreach (var model in _modelCollection)
                {
                    _entityCollection.Add(model.GetEntity());
                    model.PropertyChanged += Model_PropertyChanged;
                }

                _subscribedModels = _modelCollection.ToList();
                _onCollectionChanged?.Invoke(sender, e);
                return;
            }

            // Standard Add/Remove logic
            if (e.OldItems != null)
            {
                // A Replace has both OldItems and NewItems, so it is handled as a remove followed
                // by an add.
                foreach (TRelatedModel m in e.OldItems)
                {
                    _entityCollection.Remove(m.GetEntity());
                    m.PropertyChanged -= Model_PropertyChanged;
                }
            }

            if (e.NewItems != null)
            {
                foreach (TRelatedModel m in e.NewItems)
                {
                    // Entities are appended to the end of the entity collection, whatever index
                    // the model was inserted at.
                    _entityCollection.Add(m.GetEntity());
                    m.PropertyChanged += Model_PropertyChanged;
                }
            }

            _subscribedModels = _modelCollection.ToList();
            _onCollectionChanged?.Invoke(sender, e);
        }
        public void Dispose()
        {
            // Unsubscribes the models now in the collection; a model removed earlier was already
            // unsubscribed by the remove or reset path.
            _modelCollection.CollectionChanged -= ModelCollection_CollectionChanged;
            foreach (var m in _modelCollection)
            {
                m.PropertyChanged -= Model_PropertyChanged;
            }
        }
    }
    
    protected void SyncCollection<TRelatedEntity, TRelatedModel>(
        ICollection<TRelatedEntity> originalCollection,
        ObservableCollection<TRelatedModel> observableCollection,
        Action<object?, PropertyChangedEventArgs>? onItemPropertyChanged = null,
        Action<object?, NotifyCollectionChangedEventArgs>? onCollectionChanged = null)
        where TRelatedEntity : class
        where TRelatedModel : BaseEntityModel<TRelatedEntity, TRelatedModel>, IFactory<TRelatedEntity, TRelatedModel>
    {
        // Both wrappers mark this parent changed before running the caller's callback, so any
        // child property change, including the child's own IsChanged or IsSelected, marks the
        // parent changed.
        var sync = new CollectionSync<TRelatedEntity, TRelatedModel>(originalCollection, observableCollection,
            (sender, e) =>
            {
                IsChanged = true;
                onItemPropertyChanged?.Invoke(sender, e);
            },
            (sender, e) =>
            {
                IsChanged = true;
                onCollectionChanged?.Invoke(sender, e);
            });
        // Registered so that Dispose on this model detaches the sync.
        _disposables.Add(sync);
    }
}
