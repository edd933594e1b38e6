// Stand-in for the attributes of the SQLiteNetExtensions package (not served here). calsato only marks
// its models with them and calls none of the package's extension methods, so the relationship
// attributes derive from SQLite.IgnoreAttribute: sqlite-net then leaves the related lists out of
// the table, as the real package does.
using System;
using SQLite;

namespace SQLiteNetExtensions.Attributes
{
    [Flags]
    public enum CascadeOperation
    {
        None = 0,
        CascadeRead = 2,
        CascadeInsert = 4,
        CascadeDelete = 8,
        All = CascadeRead | CascadeInsert | CascadeDelete
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ForeignKeyAttribute : IndexedAttribute
    {
        public ForeignKeyAttribute(Type foreignType)
        {
            ForeignType = foreignType;
        }

        public Type ForeignType { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class RelationshipAttribute : IgnoreAttribute
    {
        public CascadeOperation CascadeOperations { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class OneToManyAttribute : RelationshipAttribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class OneToOneAttribute : RelationshipAttribute
    {
    }
}
