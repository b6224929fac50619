/*
 * Contract through which a list host pulls the item count, header and row views, item binding and
 * items from a provider, which reports data changes, loading states and error text through events.
 */
using System;

namespace TalvaDor.Unify.List
{
    public interface IDataSource
    {
        event EventHandler OnDataChanged;
        event EventHandler<DataSourceStates> OnStateChanged;
        event EventHandler<String> OnError;

        Int32 ItemsCount { get; }

        AbstractHeaderRow OnCreateHeaderView();

        AbstractRow OnCreateRowView();

        void OnBindRow(object rowView, Int32 position);

        object GetItem(Int32 index);
    }

    public enum DataSourceStates
    {
        NotInitialized,
        Loading,
        Loaded,
    }
}
