// Stand-in for the host CAD program's API: a drawing's database, its objects and ids, and the
// transactions that open them.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode
    {
        ForRead,
        ForWrite
    }

    /// <summary>
    /// Names one object of a database; the default value is Null and names nothing.
    /// </summary>
    public struct ObjectId
    {
        public static readonly ObjectId Null = new ObjectId();

        internal ObjectId(DBObject target)
        {
            Target = target;
        }

        internal DBObject Target { get; }

        public bool IsNull
        {
            get { return Target == null; }
        }

        /// <summary>
        /// The runtime class of the object this id names; null for a Null id.
        /// </summary>
        public RXClass ObjectClass
        {
            get { return Target?.GetRXClass(); }
        }

        public static bool operator ==(ObjectId a, ObjectId b)
        {
            return ReferenceEquals(a.Target, b.Target);
        }

        public static bool operator !=(ObjectId a, ObjectId b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is ObjectId other && this == other;
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(Target);
        }
    }

    public class ObjectIdCollection : Collection<ObjectId>
    {
        public ObjectIdCollection()
        {
        }

        public ObjectIdCollection(ObjectId[] ids) : base(new List<ObjectId>(ids))
        {
        }
    }

    /// <summary>
    /// An object of a drawing. A plain DBObject stands for any of the host's objects that the
    /// library does not look into.
    /// </summary>
    public class DBObject : RXObject
    {
        /// <summary>
        /// Null until the object is added to a database.
        /// </summary>
        public ObjectId ObjectId { get; internal set; }

        public ObjectId Id
        {
            get { return ObjectId; }
        }
    }

    /// <summary>
    /// The objects of one drawing.
    /// </summary>
    public class Database
    {
        internal List<DBObject> Objects { get; } = new List<DBObject>();

        public TransactionManager TransactionManager { get; } = new TransactionManager();

        /// <summary>
        /// Adds an object to the drawing and gives it its id.
        /// </summary>
        public ObjectId Add(DBObject obj)
        {
            obj.ObjectId = new ObjectId(obj);
            Objects.Add(obj);
            return obj.ObjectId;
        }
    }

    public class TransactionManager
    {
        /// <summary>
        /// How many transactions of this manager are neither committed nor disposed.
        /// </summary>
        public int NumberOfActiveTransactions { get; internal set; }

        public Transaction StartOpenCloseTransaction()
        {
            NumberOfActiveTransactions++;
            return new Transaction(this);
        }
    }

    /// <summary>
    /// Opens objects by id. Commit or Dispose, whichever comes first, ends it.
    /// </summary>
    public class Transaction : System.IDisposable
    {
        private TransactionManager manager;

        internal Transaction(TransactionManager manager)
        {
            this.manager = manager;
        }

        public DBObject GetObject(ObjectId id, OpenMode mode)
        {
            return GetObject(id, mode, false, false);
        }

        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased)
        {
            return GetObject(id, mode, openErased, false);
        }

        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased, bool forceOpenOnLockedLayer)
        {
            if (id.IsNull)
                throw new System.ArgumentException("A null object id names no object.", nameof(id));
            return id.Target;
        }

        public void Commit()
        {
            End();
        }

        public void Dispose()
        {
            End();
        }

        private void End()
        {
            if (manager != null)
            {
                manager.NumberOfActiveTransactions--;
                manager = null;
            }
        }
    }
}
