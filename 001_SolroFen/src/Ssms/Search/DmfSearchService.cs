/*
 * Finds SMO objects whose Name equals a search string by building a DMF policy store in memory.
 * Two conditions are added to the store: a name match on the INameFacet facet and a second match
 * on the database name. Each target set of an object set gets one condition per level, and the
 * targets are then calculated against the connection. Search hands the lookup to a worker and
 * passes the resulting array to the caller's callback.
 */
#region

using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Dmf;
using Microsoft.SqlServer.Management.Sdk.Sfc;
using Microsoft.SqlServer.Management.Smo;
using SolroFen.Threading;
using System;
using Microsoft.Data.SqlClient;
using System.Linq;

#endregion

namespace SolroFen.Ssms.Search
{
    public class DmfSearchService
    {
        #region Methods

        /// <summary>
        /// The lookup is given to AsyncWorker.RunAsync, and processObjects receives the array that
        /// GetObject returns.
        /// </summary>
        public void Search(SqlConnectionInfo connection, string database, string searchString,
                           Action<NamedSmoObject[]> processObjects)
        {
            AsyncWorker.RunAsync(
                () => GetObject(connection, database, searchString), processObjects);
        }

        private NamedSmoObject[] GetObject(SqlConnectionInfo connection, string database, string searchString)
        {
            // The cast throws InvalidCastException if CreateConnectionObject returns a connection
            // that is not a SqlConnection.
            var select = new SqlStoreConnection((SqlConnection)connection.CreateConnectionObject());

            var store = new PolicyStore();

            var allNamesCondition = new Condition(store, "AllComponents");

            allNamesCondition.Facet = typeof(INameFacet).Name;
            // This is exact equality on Name, so only objects named exactly searchString match,
            // not partial names.
            allNamesCondition.ExpressionNode = new ExpressionNodeOperator(
                OperatorType.EQ, new ExpressionNodeAttribute("Name"), new ExpressionNodeConstant(searchString));

            store.Conditions.Add(allNamesCondition);

            var click = new Condition(store, "ListenerCollections");
            click.Facet = "ListenerCollections";
            click.ExpressionNode = new ExpressionNodeOperator(OperatorType.EQ,
                                                               new ExpressionNodeAttribute("Name"),
                                                               new ExpressionNodeConstant(
                                                                   database));

            // getLastName refers to the same Condition object as click, not a copy.
            var getLastName = click;

            store.Conditions.Add(getLastName);

            var contactListeners = new ObjectSet(store, "FilterListeners");

            contactListeners.Facet = allNamesCondition.Facet;

            // Each target set is enabled and gets the name condition at its own target type's
            // level and the second condition at the TargetListeners level.
            foreach (TargetSet clearListeners in contactListeners.TargetSets)
            {
                clearListeners.Enabled = true;
                clearListeners.SetLevelCondition(
                    clearListeners.GetLevel(clearListeners.TargetTypeSkeleton), allNamesCondition.Name);
                clearListeners.SetLevelCondition(
                    clearListeners.GetLevel("TargetListeners"), getLastName.Name);
            }

            // OfType drops any calculated target that is not a NamedSmoObject.
            return
                contactListeners.CalculateTargets(select).OfType<NamedSmoObject>().ToArray();
        }

        #endregion
    }
}
