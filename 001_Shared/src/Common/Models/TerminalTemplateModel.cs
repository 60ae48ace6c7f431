/*
 * Wraps a TerminalTemplate entity for binding and keeps its screen list in step with an observable
 * collection of screen wrappers. The constructor builds one TerminalTemplateScreenModel per entity
 * screen, treating a null list as empty. Only after that does it attach the CollectionChanged
 * handler. From then on, adds, removes and resets on the collection are mirrored onto the entity's
 * list. Name writes straight onto the entity through SetProperty.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;

namespace Shared.Common.Models;

public class TerminalTemplateModel : ObservableValidator
{
    private readonly TerminalTemplate _terminalTemplate;
    private readonly ObservableCollection<TerminalTemplateScreenModel> _terminalTemplateScreens = new ObservableCollection<TerminalTemplateScreenModel>();

    public TerminalTemplateModel(TerminalTemplate terminalTemplate)
    {
        _terminalTemplate = terminalTemplate;
        Id = terminalTemplate.Id;

        TerminalTemplateScreens.Clear();
        foreach (var terminalTemplateScreen in _terminalTemplate.TerminalTemplateScreens ?? new List<TerminalTemplateScreen>())
        {
            TerminalTemplateScreens.Add(new TerminalTemplateScreenModel(terminalTemplateScreen));
        }
        
        // Attached only after the initial fill; otherwise each Add above would append the same
        // screen to the entity list a second time.
        TerminalTemplateScreens.CollectionChanged += TerminalTemplateScreens_CollectionChanged;
    }

    private void TerminalTemplateScreens_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        if (_terminalTemplate.TerminalTemplateScreens == null)
        {
            _terminalTemplate.TerminalTemplateScreens = new List<TerminalTemplateScreen>();
        }

        // A Reset, as raised by Clear, carries no items, so the entity list is rebuilt from the
        // whole model collection.
        if (e.Action == NotifyCollectionChangedAction.Reset)
        {
            _terminalTemplate.TerminalTemplateScreens.Clear();
            foreach (var item in TerminalTemplateScreens) _terminalTemplate.TerminalTemplateScreens.Add(item.GetTerminalTemplateScreen());
        }
        
        // A Replace supplies both NewItems and OldItems, so the new screen is appended at the end
        // and the old one removed.
        if (e.NewItems != null)
            foreach (TerminalTemplateScreenModel item in e.NewItems)
            {
                _terminalTemplate.TerminalTemplateScreens.Add(item.GetTerminalTemplateScreen());
            }

        if (e.OldItems != null)
            foreach (TerminalTemplateScreenModel item in e.OldItems)
            {
                // Removal works because each wrapper hands back the entity instance it was built
                // from.
                _terminalTemplate.TerminalTemplateScreens.Remove(item.GetTerminalTemplateScreen());
            }
    }

    // Forward entity properties as model properties, Make PK and ReadOnly properties immutable by removing the setter.
    
    public Guid? Id { get; }

    public string? Name { get => _terminalTemplate.Name; set => SetProperty(_terminalTemplate.Name, value, _terminalTemplate, (p, v) => p.Name = v); }

    public ObservableCollection<TerminalTemplateScreenModel> TerminalTemplateScreens { get { return _terminalTemplateScreens; } }

}
