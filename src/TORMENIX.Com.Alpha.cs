/*
 * Keeps each entity type's records as a JSON array in a file named after the type. Every read
 * loads the whole file into a typed list, and every add, update or delete writes it back.
 * EntityControl finds records by their public int Id field. DataView collects view components in a
 * list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Web.Script.Serialization;
namespace TORMENIX.Com.Alpha.Core.View {
    class DataView : ArrayList { public void AddComponent(object component) { Add(component); } }
}
namespace TORMENIX.Com.Alpha.Core.View.Component {
    class Text { public string Name, Value; public Text(string name, string value) { Name = name; Value = value; } }
}
namespace TORMENIX.Com.Alpha.Core.DB {
    class EntityControl {
        static JavaScriptSerializer json = new JavaScriptSerializer();
        string ns;
        public static EntityControl CreateEntityControl(string ns) { return new EntityControl { ns = ns }; }
        /// <summary>
        /// Drops the first five characters of the query, so "from User" with ns "TORMENIX.Model"
        /// loads the TORMENIX.Model.User list.
        /// </summary>
        public IList GetEntities(string hql) { return Load(Type.GetType(ns + "." + hql.Substring(5))); }
        public void AddEntity(object entity) { var list = Load(entity.GetType()); list.Add(entity); Save(list); }
        public void UpdateEntity(object entity, int id) { Put(entity, id, true); }
        public void DeleteEntity(object entity) { Put(entity, Id(entity), false); }
        /// <summary>
        /// Replaces the record with the matching Id when keep is true, or removes it when false,
        /// then saves. With no match, the list is saved unchanged.
        /// </summary>
        void Put(object entity, int id, bool keep) {
            var list = Load(entity.GetType());
            for (int i = 0; i < list.Count; i++)
                if (Id(list[i]) == id) { if (keep) list[i] = entity; else list.RemoveAt(i); break; }
            Save(list);
        }
        /// <summary>
        /// Reads a public field named Id by reflection. The call throws if the entity has no such
        /// field or it doesn't hold an int.
        /// </summary>
        static int Id(object entity) { return (int)entity.GetType().GetField("Id").GetValue(entity); }
        static string FileOf(Type type) { return type.Name + ".json"; }
        static IList Load(Type type) {
            var file = FileOf(type);
            // A missing file reads as an empty array, so the first add creates the file.
            return (IList)json.Deserialize(File.Exists(file) ? File.ReadAllText(file) : "[]", typeof(List<>).MakeGenericType(type));
        }
        /// <summary>
        /// The list's element type picks the same file that Load read.
        /// </summary>
        static void Save(IList list) { File.WriteAllText(FileOf(list.GetType().GetGenericArguments()[0]), json.Serialize(list)); }
    }
}
