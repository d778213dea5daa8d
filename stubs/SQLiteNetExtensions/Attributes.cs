// Stand-in for SQLiteNetExtensions' relationship attributes: a relationship property is not a
// column, so each attribute is an sqlite-net Ignore attribute.
using System;
using SQLite;

namespace SQLiteNetExtensions.Attributes
{
    public abstract class RelationshipAttribute : IgnoreAttribute
    {
    }

    /// <summary>The column that holds the primary key of a row of ForeignType.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ForeignKeyAttribute : IndexedAttribute
    {
        public ForeignKeyAttribute(Type foreignType)
        {
            ForeignType = foreignType;
        }

        public Type ForeignType { get; private set; }
    }

    /// <summary>The related row whose key is in this type's foreign key to that type.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ManyToOneAttribute : RelationshipAttribute
    {
    }

    /// <summary>The rows whose foreign key to this type holds this row's key.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class OneToManyAttribute : RelationshipAttribute
    {
    }
}
