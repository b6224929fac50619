/*
 * Base for list data sources with a typed row view. The object-typed OnBindRow casts the view with
 * as and passes it to the typed overload, so a view of another type arrives as null. Subclasses
 * supply counts, items, views and events.
 */
namespace TalvaDor.Unify.List
{
    using System;
    using System.Collections.Generic;

    public abstract class AbstractDataSource<ROW_VIEW_TYPE> : IDataSource where ROW_VIEW_TYPE : class
    {
        public abstract event EventHandler OnDataChanged;
        public abstract event EventHandler<DataSourceStates> OnStateChanged;
        public abstract event EventHandler<string> OnError;

        public abstract Int32 ItemsCount { get; }
        public abstract AbstractHeaderRow OnCreateHeaderView();
        public abstract AbstractRow OnCreateRowView();

        public abstract void OnBindRow(ROW_VIEW_TYPE rowView, Int32 position);
        public abstract Object GetItem(Int32 index);

        public void OnBindRow(Object rowView, Int32 position)
        {
            OnBindRow(rowView as ROW_VIEW_TYPE, position);
        }
    }
}
