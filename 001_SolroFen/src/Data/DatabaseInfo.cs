/*
 * Represents one database of a server and caches the list of its objects, which are fetched
 * through the parent server's connection. GetObjects fills the cache on its first call,
 * RefreshObjects reloads it every time, and ResetObjectsCache empties it so the next GetObjects
 * loads again. All three share one lock, so loads and resets never interleave. The async variants
 * run the same methods through AsyncWorker and pass the resulting array to a callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SolroFen.Connections;
using SolroFen.Services.DatabaseObjects;
using SolroFen.Threading;

namespace SolroFen.Data
{
    public class DatabaseInfo
    {
        private readonly ServerInfo m_Parent;
        private readonly string m_Name;
        private ObjectInfo[] m_LoadedObjects;
        private readonly object m_SyncLock;
        private Boolean m_Loaded;

        public ServerInfo Server
        {
            get { return m_Parent; }
        }

        public string Name
        {
            get { return m_Name; }
        }

        public DatabaseInfo(ServerInfo parent, string name)
        {
            m_Parent = parent;
            m_Name = name;

            m_LoadedObjects = new ObjectInfo[0];
            m_SyncLock = new object();
        }

        public ObjectInfo[] GetObjects()
        {
            lock (m_SyncLock)
            {
                if (!m_Loaded)
                {
                    // The flag is set before loading, and RefreshObjects turns any failure into an
                    // empty array, so a failed load stays cached as empty until ResetObjectsCache
                    // is called.
                    m_Loaded = true;
                    // RefreshObjects takes the same lock again; C# locks are reentrant for the
                    // thread that holds them, so this does not deadlock.
                    m_LoadedObjects = RefreshObjects();
                }

                return m_LoadedObjects;
            }
        }

        /// <summary>
        /// Drops the loaded objects; the next GetObjects loads them again.
        /// </summary>
        public void ResetObjectsCache()
        {
            lock (m_SyncLock)
            {
                m_Loaded = false;
                m_LoadedObjects = new ObjectInfo[0];
            }
        }

        public void GetObjectsAsync(Action<ObjectInfo[]> postAction)
        {
            AsyncWorker.RunAsync(GetObjects, (it, error) =>
            {
                // On error postAction is not called, and the exception is rethrown from the
                // completion callback.
                if (error != null)
                    throw error;

                postAction(it);
            });
        }

        public ObjectInfo[] RefreshObjects()
        {
            lock (m_SyncLock)
            {
                try
                {
                    var parentConnection = ((ServerInfo)this.Server).Connection;
                    var info = (UIConnectionInfo)parentConnection.GetDatabaseConnection(this.Name);

                    m_LoadedObjects = GetDatabaseObjects(info).ToArray();
                }
                catch
                {
                    // A failed connection or search gives an empty array, which callers cannot
                    // tell apart from a database with no objects.
                    m_LoadedObjects = new ObjectInfo[0];
                }

                return m_LoadedObjects;
            }
        }

        public void RefreshObjectsAsync(Action<ObjectInfo[]> postAction)
        {
            AsyncWorker.RunAsync(RefreshObjects, (it, error) =>
            {
                if (error != null) throw error;

                postAction(it);
            });
        }

        private IEnumerable<ObjectInfo> GetDatabaseObjects(UIConnectionInfo connectionInfo)
        {
            var predicate = string.Empty;
            var params2 = string.Empty;
            var service = new ObjectsSearchService();

            var foundObjects = service.FindAll(connectionInfo, predicate, params2);

            // Each URN becomes one ObjectInfo holding its name, full URN text, schema and type.
            return foundObjects.Select(e => new ObjectInfo(this,
                (string)e.Urn.GetAttribute("Name"), (string)e.Urn, (string)e.Urn.GetAttribute("Schema"),
                e.Type.ToString()));
        }
    }
}
