// Stand-in for the host CAD program's API: the selection that the ribbon hands to its rules.
using System.Collections.ObjectModel;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.Windows.Data
{
    public interface IDataItem
    {
        ObjectId ObjectId { get; }
    }

    /// <summary>
    /// A data item standing for one object, or for several, which have no single id.
    /// </summary>
    public class DataItem : IDataItem
    {
        private readonly ObjectId[] ids;

        public DataItem(params ObjectId[] ids)
        {
            this.ids = ids;
        }

        public ObjectId ObjectId
        {
            get
            {
                if (ids.Length > 1)
                    throw new System.InvalidOperationException("The item stands for more than one object.");
                return ids[0];
            }
        }
    }

    /// <summary>
    /// The items the ribbon sees as selected.
    /// </summary>
    public class Selection : Collection<object>
    {
    }
}
