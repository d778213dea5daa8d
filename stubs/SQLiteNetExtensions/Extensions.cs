// Stand-in for SQLiteNetExtensions' extension methods (InsertAllWithChildren, DeleteAll of a list,
// GetAllWithChildrenAsync), working over sqlite-net by the relationship attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace SQLiteNetExtensions.Extensions
{
    public static class WriteOperations
    {
        /// <summary>
        /// Inserts the objects, then writes each ManyToOne relation into its foreign key.
        /// </summary>
        public static void InsertAllWithChildren(this SQLiteConnection conn, IEnumerable elements, bool recursive = false)
        {
            // This stub ignores recursive and handles only ManyToOne relations.
            // SQLiteNetExtensions also writes the foreign keys of OneToMany children and, when
            // recursive is set, inserts those children too.
            var list = elements.Cast<object>().ToList();
            conn.InsertAll(list);
            foreach (var element in list)
            {
                if (Relations.UpdateForeignKeys(element))
                {
                    conn.Update(element);
                }
            }
        }

        /// <summary>
        /// Deletes each object by its primary key.
        /// </summary>
        public static void DeleteAll(this SQLiteConnection conn, IEnumerable<object> objects, bool recursive = false)
        {
            // This stub ignores recursive. SQLiteNetExtensions, with recursive set, also deletes
            // the related rows whose relationship is marked for cascade delete.
            foreach (var element in objects.ToList())
            {
                conn.Delete(element);
            }
        }
    }

    static class Relations
    {
        public static PropertyInfo PrimaryKey(Type type)
        {
            return type.GetRuntimeProperties().First(p => p.GetCustomAttribute<PrimaryKeyAttribute>() != null);
        }

        public static PropertyInfo ForeignKeyTo(Type type, Type target)
        {
            return type.GetRuntimeProperties().First(p => p.GetCustomAttribute<ForeignKeyAttribute>()?.ForeignType == target);
        }

        public static bool UpdateForeignKeys(object element)
        {
            var changed = false;
            var type = element.GetType();
            foreach (var property in type.GetRuntimeProperties().Where(p => p.GetCustomAttribute<ManyToOneAttribute>() != null))
            {
                var related = property.GetValue(element);
                var foreignKey = ForeignKeyTo(type, property.PropertyType);
                var key = related == null ? null : PrimaryKey(property.PropertyType).GetValue(related);
                if (!Equals(foreignKey.GetValue(element), key))
                {
                    foreignKey.SetValue(element, key);
                    changed = true;
                }
            }
            return changed;
        }

        /// <summary>
        /// Loads the relations of element; loaded holds every object read so far by type and key,
        /// so a relation back to one of them reuses it instead of reading again.
        /// </summary>
        public static void GetChildren(SQLiteConnection conn, object element, bool recursive, Dictionary<Tuple<Type, object>, object> loaded)
        {
            var type = element.GetType();
            var primaryKey = PrimaryKey(type);
            loaded[Tuple.Create(type, primaryKey.GetValue(element))] = element;
            // Only OneToMany and ManyToOne properties are loaded in this stub. SQLiteNetExtensions
            // also loads OneToOne and ManyToMany relations.
            foreach (var property in type.GetRuntimeProperties())
            {
                if (property.GetCustomAttribute<OneToManyAttribute>() != null)
                {
                    var childType = property.PropertyType.GenericTypeArguments[0];
                    var foreignKey = ForeignKeyTo(childType, type);
                    var map = conn.GetMapping(childType);
                    var children = (IList)Activator.CreateInstance(property.PropertyType);
                    var query = $"select * from \"{map.TableName}\" where \"{map.FindColumnWithPropertyName(foreignKey.Name).Name}\" = ?";
                    foreach (var child in conn.Query(map, query, primaryKey.GetValue(element)))
                    {
                        var key = Tuple.Create(childType, PrimaryKey(childType).GetValue(child));
                        if (loaded.TryGetValue(key, out var known))
                        {
                            children.Add(known);
                            continue;
                        }
                        children.Add(child);
                        if (recursive)
                        {
                            GetChildren(conn, child, true, loaded);
                        }
                        else
                        {
                            loaded[key] = child;
                        }
                    }
                    property.SetValue(element, children);
                }
                else if (property.GetCustomAttribute<ManyToOneAttribute>() != null)
                {
                    var foreignKeyValue = ForeignKeyTo(type, property.PropertyType).GetValue(element);
                    object related = null;
                    if (foreignKeyValue != null && !loaded.TryGetValue(Tuple.Create(property.PropertyType, foreignKeyValue), out related))
                    {
                        related = conn.Find(foreignKeyValue, conn.GetMapping(property.PropertyType));
                        if (related != null && recursive)
                        {
                            GetChildren(conn, related, true, loaded);
                        }
                    }
                    property.SetValue(element, related);
                }
            }
        }
    }
}

namespace SQLiteNetExtensionsAsync.Extensions
{
    using SQLiteNetExtensions.Extensions;

    public static class ReadOperations
    {
        /// <summary>
        /// The rows of T that match the filter, each with its relations loaded (recursively when
        /// asked).
        /// </summary>
        public static Task<List<T>> GetAllWithChildrenAsync<T>(this SQLiteAsyncConnection conn, Expression<Func<T, bool>> filter = null, bool recursive = false) where T : new()
        {
            return Task.Run(() =>
            {
                var connection = conn.GetConnection();
                using (connection.Lock())
                {
                    var table = connection.Table<T>();
                    var elements = (filter == null ? table : table.Where(filter)).ToList();
                    var loaded = new Dictionary<Tuple<Type, object>, object>();
                    foreach (var element in elements)
                    {
                        Relations.GetChildren(connection, element, recursive, loaded);
                    }
                    return elements;
                }
            });
        }
    }
}
