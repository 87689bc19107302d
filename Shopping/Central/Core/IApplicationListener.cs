using Shopping.Structures;

namespace Shopping.Central.Core
{
    /// <summary>Callbacks for application events</summary>
    public interface IApplicationListener
    {
        /// <summary>tab selected</summary>
        void TabSelected(ListTab tab);

        /// <summary>selection element selected</summary>
        void SelectionElementSelected(SelectionElement de);

        /// <summary>begin label edit</summary>
        void BeginLabelEdit();

        /// <summary>end label edit</summary>
        void EndLabelEdit();

        /// <summary>choose recurring lists</summary>
        void ChooseRecurringLists();

        /// <summary>insert item</summary>
        void InsertItem();

        /// <summary>print</summary>
        void Print();

        /// <summary>start paste</summary>
        void StartPaste();

        /// <summary>end paste</summary>
        void EndPaste();

        /// <summary>event group started</summary>
        void EventGroupStarted();

        /// <summary>event group stopped</summary>
        void EventGroupStopped();

        /// <summary>set sink</summary>
        void SetSink(Shopping.Central.Core.ShoppingSink s);
    }
}
