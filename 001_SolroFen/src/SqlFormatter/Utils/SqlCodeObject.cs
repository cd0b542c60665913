/*
 * Wraps a node object from the SQL Server SqlParser library and exposes its syntax-tree members by
 * reading them through reflection, by property name, instead of through compile-time types. Each
 * wrapped member has a private LazyObject field whose factory lambda the constructor sets up, and
 * each public property returns that field's Value. Members that are themselves nodes come back as
 * new SqlCodeObject wrappers, and collections of nodes come back as arrays of wrappers, so callers
 * can walk the tree through wrappers alone. Equality and hashing follow the wrapped object, so two
 * wrappers built separately around the same node compare equal. The static helpers at the end are
 * the only place that touches ReflectionUtils.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.SqlServer.Management.SqlParser.Parser;
using SolroFen.Reflection;

namespace SolroFen.SqlFormatter.Utils
{
    /// <summary>
    /// A wrapper for the Code Object of SSMS SqlParser
    /// </summary>
    public class SqlCodeObject : IEquatable<SqlCodeObject>
    {
        /// <summary>
        /// Each field pairs with the public property of the same name further down. The lambda
        /// stored in the field is the only code that reads the underlying member, and the property
        /// just returns the field's Value.
        /// </summary>
        private readonly LazyObject<SqlCodeObject> m_Parent;
        private readonly LazyObject<Location> m_StartLocation;
        private readonly LazyObject<Location> m_EndLocation;
        private readonly LazyObject<Token[]> m_Tokens;
        private readonly LazyObject<SqlCodeObject[]> m_Children;
        private readonly LazyObject<Error[]> m_Errors;
        private readonly LazyObject<SqlCodeObject> m_Condition;
        private readonly LazyObject<SqlCodeObject> m_TrueStatement;
        private readonly LazyObject<SqlCodeObject> m_FalseStatement;
        private readonly LazyObject<SqlCodeObject> m_TestExpression;
        private readonly LazyObject<SqlCodeObject[]> m_WhenClauses;
        private readonly LazyObject<SqlCodeObject> m_WhenExpression;
        private readonly LazyObject<SqlCodeObject> m_ThenExpression;
        private readonly LazyObject<SqlCodeObject> m_ElseExpression;
        private readonly LazyObject<SqlCodeObject[]> m_CommonTableExpressions;
        private readonly LazyObject<SqlCodeObject[]> m_ColumnList;
        private readonly LazyObject<SqlCodeObject> m_QueryExpression;
        private readonly LazyObject<SqlCodeObject> m_Left;
        private readonly LazyObject<SqlCodeObject> m_Right;
        private readonly LazyObject<SqlCodeObject> m_Top;
        private readonly LazyObject<SqlCodeObject[]> m_SelectExpressions;
        private readonly LazyObject<SqlCodeObject> m_IntoTarget;
        private readonly LazyObject<SqlCodeObject[]> m_TableExpressions;
        private readonly LazyObject<SqlCodeObject> m_Source;
        private readonly LazyObject<bool> m_HasAlias;
        private readonly LazyObject<SqlCodeObject> m_Alias;
        private readonly LazyObject<SqlCodeObject> m_OnClause;
        private readonly LazyObject<SqlCodeObject[]> m_Items;
        private readonly LazyObject<SqlCodeObject> m_TopSpecification;
        private readonly LazyObject<SqlCodeObject> m_Target;
        private readonly LazyObject<SqlCodeObject[]> m_TargetColumns;
        private readonly LazyObject<SqlCodeObject[]> m_Rows;
        private readonly LazyObject<SqlCodeObject[]> m_Values;
        private readonly LazyObject<SqlCodeObject[]> m_Assignments;
        private readonly LazyObject<int> m_Operator;
        private readonly LazyObject<SqlCodeObject> m_Value;
        private readonly LazyObject<SqlCodeObject[]> m_OutputExpressions;
        private readonly LazyObject<SqlCodeObject[]> m_Columns;
        private readonly LazyObject<SqlCodeObject> m_Name;
        private readonly LazyObject<SqlCodeObject[]> m_ColumnDefinitions;
        private readonly LazyObject<SqlCodeObject> m_DataType;
        private readonly LazyObject<SqlCodeObject[]> m_Arguments;
        private readonly LazyObject<SqlCodeObject> m_Parameter;
        private readonly LazyObject<SqlCodeObject[]> m_Declarations;
        private readonly LazyObject<SqlCodeObject> m_Type;
        private readonly LazyObject<SqlCodeObject> m_Definition;
        private readonly LazyObject<SqlCodeObject[]> m_Parameters;
        private readonly LazyObject<SqlCodeObject[]> m_Options;
        private readonly LazyObject<SqlCodeObject[]> m_Statements;
        private readonly LazyObject<SqlCodeObject> m_BodyDefinition;
        private readonly LazyObject<SqlCodeObject> m_QueryWithClause;
        private readonly LazyObject<SqlCodeObject> m_TargetName;
        private readonly LazyObject<SqlCodeObject[]> m_Events;
        private readonly LazyObject<SqlCodeObject[]> m_Actions;

        /// <summary>
        /// SSMS SqlParser Code Object
        /// </summary>
        public object Underlying { get; }

        /// <summary>
        /// Nothing is read from the underlying object here; the constructor only builds delegates.
        /// Because most lambdas use nameof on the wrapper's own properties, the reflected member
        /// name is always the wrapper's property name, so renaming a public property below also
        /// changes which underlying member is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlCodeObject(object underlying)
        {
            this.Underlying = underlying;

            // Parent is fetched through the non-public getter, unlike the node members below,
            // which go through GetCodeObject and the public path.
            m_Parent = new LazyObject<SqlCodeObject>(() => GetNonPublicCodeObject(Underlying, nameof(Parent)));

            m_StartLocation = new LazyObject<Location>(() => GetProperty<Location>(Underlying, nameof(StartLocation)));
            m_EndLocation = new LazyObject<Location>(() => GetProperty<Location>(Underlying, nameof(EndLocation)));

            // ToArray copies the token sequence into an array when the delegate runs. If the
            // property value comes back null, Enumerable.ToArray throws ArgumentNullException
            // instead of yielding an empty array.
            m_Tokens = new LazyObject<Token[]>(() => GetProperty<IEnumerable<Token>>(Underlying, nameof(Tokens)).ToArray());
            m_Children = new LazyObject<SqlCodeObject[]>(() => GetCodeObjects(Underlying, nameof(Children)));
            // If ReflectionUtils reports a public Errors member, that member is read; otherwise
            // the same name is read through the non-public path. Both branches take an array
            // snapshot with ToArray.
            m_Errors = new LazyObject<Error[]>(() => HasProperty(Underlying, nameof(Errors)) ? GetProperty<IEnumerable<Error>>(Underlying, nameof(Errors)).ToArray() : GetNonPublicProperty<IEnumerable<Error>>(Underlying, nameof(Errors)).ToArray());

            m_Condition = new LazyObject<SqlCodeObject>(() => GetCodeObject(Underlying, nameof(Condition)));
            m_TrueStatement = new LazyObject<SqlCodeObject>(() => GetCodeObject(Underlying, nameof(TrueStatement)));
            m_FalseStatement = new LazyObject<SqlCodeObject>(() => GetCodeObject(Underlying, nameof(FalseStatement)));

            m_TestExpression = new LazyObject<SqlCodeObject>(() => GetCodeObject(Underlying, nameof(TestExpression)));
            m_WhenClauses = new LazyObject<SqlCodeObject[]>(() => GetCodeObjects(Underlying, nameof(WhenClauses)));

            m_WhenExpression = new LazyObject<SqlCodeObject>(() => GetCodeObject(Underlying, nameof(WhenExpression)));
            m_ThenExpression = new LazyObject<SqlCodeObject>(() => GetCodeObject(Underlying, nameof(ThenExpression)));
            m_ElseExpression = new LazyObject<SqlCodeObject>(() => GetCodeObject(Underlying, nameof(ElseExpression)));

            m_CommonTableExpressions = new LazyObject<SqlCodeObject[]>(() => GetCodeObjects(Underlying, nameof(CommonTableExpressions)));
            m_ColumnList = new LazyObject<SqlCodeObject[]>(() => GetCodeObjects(Underlying, nameof(ColumnList)));
            m_QueryExpression = new LazyObject<SqlCodeObject>(() => GetCodeObject(Underlying, nameof(QueryExpression)));

            m_Left = new LazyObject<SqlCodeObject>(() => GetCodeObject(Underlying, nameof(Left)));
            m_Right = new LazyObject<SqlCodeObject>(() => GetCodeObject(Underlying, nameof(Right)));

            m_Top = new LazyObject<SqlCodeObject>(() => GetCodeObject(Underlying, nameof(Top)));
            m_SelectExpressions = new LazyObject<SqlCodeObject[]>(() => GetCodeObjects(Underlying, nameof(SelectExpressions)));
            m_IntoTarget = new LazyObject<SqlCodeObject>(() => GetCodeObject(Underlying, nameof(IntoTarget)));

            m_TableExpressions = new LazyObject<SqlCodeObject[]>(() => GetCodeObjects(Underlying, nameof(TableExpressions)));
            m_Source = new LazyObject<SqlCodeObject>(() => GetCodeObject(Underlying, nameof(Source)));

            // HasAlias is the result of the property-existence check for the name Alias, computed
            // apart from m_Alias. A true result does not mean the Alias member holds a non-null
            // value.
            m_HasAlias = new LazyObject<bool>(() => HasProperty(Underlying, nameof(Alias)));
            m_Alias = new LazyObject<SqlCodeObject>(() => GetCodeObject(Underlying, nameof(Alias)));

            m_OnClause = new LazyObject<SqlCodeObject>(() => GetCodeObject(Underlying, nameof(OnClause)));
            m_Items = new LazyObject<SqlCodeObject[]>(() => GetCodeObjects(Underlying, nameof(Items)));

            // The member name is a plain literal here, so unlike the nameof entries it stays
            // "TopSpecification" even if the wrapper property is renamed.
            m_TopSpecification = new LazyObject<SqlCodeObject>(() => GetCodeObject(Underlying, "TopSpecification"));

            m_Target = new LazyObject<SqlCodeObject>(() => GetCodeObject(Underlying, nameof(Target)));
            m_TargetColumns = new LazyObject<SqlCodeObject[]>(() => GetCodeObjects(Underlying, nameof(TargetColumns)));

            m_Rows = new LazyObject<SqlCodeObject[]>(() => GetCodeObjects(Underlying, nameof(Rows)));
            m_Values = new LazyObject<SqlCodeObject[]>(() => GetCodeObjects(Underlying, nameof(Values)));
            m_Assignments = new LazyObject<SqlCodeObject[]>(() => GetCodeObjects(Underlying, nameof(Assignments)));

            // Operator is read directly as an int and is not wrapped, so callers get the raw
            // numeric value of the underlying member.
            m_Operator = new LazyObject<int>(() => GetProperty<int>(Underlying, "Operator"));
            m_Value = new LazyObject<SqlCodeObject>(() => GetCodeObject(Underlying, nameof(Value)));

            m_OutputExpressions = new LazyObject<SqlCodeObject[]>(() => GetCodeObjects(Underlying, nameof(OutputExpressions)));

            m_Columns = new LazyObject<SqlCodeObject[]>(() => GetCodeObjects(Underlying, nameof(Columns)));
            m_Name = new LazyObject<SqlCodeObject>(() => GetCodeObject(Underlying, nameof(Name)));

            m_ColumnDefinitions = new LazyObject<SqlCodeObject[]>(() => GetCodeObjects(Underlying, nameof(ColumnDefinitions)));
            m_DataType = new LazyObject<SqlCodeObject>(() => GetCodeObject(Underlying, nameof(DataType)));

            m_Arguments = new LazyObject<SqlCodeObject[]>(() => GetCodeObjects(Underlying, nameof(Arguments)));
            m_Parameter = new LazyObject<SqlCodeObject>(() => GetCodeObject(Underlying, nameof(Parameter)));

            m_Declarations = new LazyObject<SqlCodeObject[]>(() => GetCodeObjects(Underlying, nameof(Declarations)));
            m_Type = new LazyObject<SqlCodeObject>(() => GetCodeObject(Underlying, nameof(Type)));

            m_Definition = new LazyObject<SqlCodeObject>(() => GetCodeObject(Underlying, nameof(Definition)));
            m_Parameters = new LazyObject<SqlCodeObject[]>(() => GetCodeObjects(Underlying, nameof(Parameters)));
            m_Options = new LazyObject<SqlCodeObject[]>(() => GetCodeObjects(Underlying, nameof(Options)));

            m_Statements = new LazyObject<SqlCodeObject[]>(() => GetCodeObjects(Underlying, nameof(Statements)));

            m_BodyDefinition = new LazyObject<SqlCodeObject>(() => GetCodeObject(Underlying, nameof(BodyDefinition)));
            m_QueryWithClause = new LazyObject<SqlCodeObject>(() => GetCodeObject(Underlying, nameof(QueryWithClause)));

            m_TargetName = new LazyObject<SqlCodeObject>(() => GetCodeObject(Underlying, nameof(TargetName)));

            m_Events = new LazyObject<SqlCodeObject[]>(() => GetCodeObjects(Underlying, nameof(Events)));
            m_Actions = new LazyObject<SqlCodeObject[]>(() => GetCodeObjects(Underlying, nameof(Actions)));
        }

        /// <see cref="object.GetHashCode"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // The hash comes from the wrapped object, so wrappers made at different times around
            // the same node share a hash code, in line with Equals. A wrapper built with a null
            // Underlying throws NullReferenceException here.
            return this.Underlying.GetHashCode();
        }

        /// <see cref="object.Equals(object)"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object other)
        {
            // Any argument that is not a SqlCodeObject, including null, becomes null through the
            // as cast and so compares unequal.
            return Equals(other as SqlCodeObject);
        }

        /// <see cref="IEquatable{T}.Equals(T)"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(SqlCodeObject other)
        {
            // Underlying is typed as object, so == here is reference identity: two wrappers are
            // equal only when they hold the very same parser node, and any Equals override on the
            // node type is not consulted.
            return other != null && this.Underlying == other.Underlying;
        }

        /// <summary>
        /// Checks if object belongs to given type
        /// </summary>
        /// <param name="typeName">Name of the SSMS Type</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsInstanceOf(string typeName)
        {
            // typeName is appended to the namespace prefix exactly as given, so the full name
            // looked up is that prefix followed by the argument text. The one-argument
            // Assembly.GetType returns null when no type has that name.
            var type = typeof(Parser).Assembly.GetType("Microsoft.SqlServer.Management.SqlParser.Parser" + typeName);

            // An unknown type name gives false rather than an exception. IsInstanceOfType also
            // matches subclasses and interface implementations, so a node of a derived type counts
            // as an instance of its base.
            return type != null && type.IsInstanceOfType(this.Underlying);
        }

        /// <summary>
        /// Parent is null when the non-public Parent member holds null, for example at the root of
        /// the tree.
        /// </summary>
        public SqlCodeObject Parent => m_Parent.Value;

        public Location StartLocation => m_StartLocation.Value;
        public Location EndLocation => m_EndLocation.Value;

        /// <summary>
        /// Gets all the code object's tokens. Do not cache the result of this property.
        /// </summary>
        public Token[] Tokens => m_Tokens.Value;

        /// <summary>
        /// Children, like every array-valued property here, is built by GetCodeObjects and is null,
        /// not empty, when the underlying collection is null.
        /// </summary>
        public SqlCodeObject[] Children => m_Children.Value;

        public Error[] Errors => m_Errors.Value;

        // if statement/expression
        public SqlCodeObject Condition => m_Condition.Value;
        public SqlCodeObject TrueStatement => m_TrueStatement.Value;
        public SqlCodeObject FalseStatement => m_FalseStatement.Value;
        // if/when
        public SqlCodeObject TestExpression => m_TestExpression.Value;
        public SqlCodeObject[] WhenClauses => m_WhenClauses.Value;

        // when clause/case
        public SqlCodeObject WhenExpression => m_WhenExpression.Value;
        public SqlCodeObject ThenExpression => m_ThenExpression.Value;
        public SqlCodeObject ElseExpression => m_ElseExpression.Value;

        // select expression
        public SqlCodeObject[] CommonTableExpressions => m_CommonTableExpressions.Value;
        public SqlCodeObject[] ColumnList => m_ColumnList.Value;
        public SqlCodeObject QueryExpression => m_QueryExpression.Value;

        // left binary expression
        public SqlCodeObject Left => m_Left.Value;
        public SqlCodeObject Right => m_Right.Value;

        public SqlCodeObject Top => m_Top.Value;
        public SqlCodeObject[] SelectExpressions => m_SelectExpressions.Value;
        public SqlCodeObject IntoTarget => m_IntoTarget.Value;

        // query specification/select body
        public SqlCodeObject[] TableExpressions => m_TableExpressions.Value;
        // table name/join expression
        public SqlCodeObject Source => m_Source.Value;
        /// <summary>
        /// Callers can test HasAlias before reading Alias when the node may have no Alias member at
        /// all.
        /// </summary>
        public bool HasAlias => m_HasAlias.Value;
        public SqlCodeObject Alias => m_Alias.Value;

        // join expression
        public SqlCodeObject OnClause => m_OnClause.Value;

        // table value expression
        public SqlCodeObject[] Items => m_Items.Value;

        // select top expression
        public SqlCodeObject TopSpecification => m_TopSpecification.Value;

        // update expression
        public SqlCodeObject Target => m_Target.Value;
        /// <summary>
        /// Array-valued properties such as this one can be null, so callers indexing into them must
        /// check for null first.
        /// </summary>
        public SqlCodeObject[] TargetColumns => m_TargetColumns.Value;

        // insert expression
        public SqlCodeObject[] Rows => m_Rows.Value;
        public SqlCodeObject[] Values => m_Values.Value;
        // update/assignment expression
        public SqlCodeObject[] Assignments => m_Assignments.Value;

        // assignment expression
        public int Operator => m_Operator.Value;
        /// <summary>
        /// Value reads the member named Value through m_Value and wraps it as a node; Operator
        /// above is the only assignment member returned unwrapped.
        /// </summary>
        public SqlCodeObject Value => m_Value.Value;

        // insert expression
        public SqlCodeObject[] OutputExpressions => m_OutputExpressions.Value;

        public SqlCodeObject[] Columns => m_Columns.Value;
        // column list
        public SqlCodeObject Name => m_Name.Value;

        // table definition
        public SqlCodeObject[] ColumnDefinitions => m_ColumnDefinitions.Value;
        public SqlCodeObject DataType => m_DataType.Value;

        // function call
        public SqlCodeObject[] Arguments => m_Arguments.Value;
        public SqlCodeObject Parameter => m_Parameter.Value;

        // create/alter function/procedure/trigger
        public SqlCodeObject[] Declarations => m_Declarations.Value;
        public SqlCodeObject Type => m_Type.Value;

        public SqlCodeObject Definition => m_Definition.Value;
        public SqlCodeObject[] Parameters => m_Parameters.Value;
        public SqlCodeObject[] Options => m_Options.Value;

        // body definition
        public SqlCodeObject[] Statements => m_Statements.Value;

        // create/alter index
        public SqlCodeObject BodyDefinition => m_BodyDefinition.Value;
        // create/alter view
        public SqlCodeObject QueryWithClause => m_QueryWithClause.Value;

        // merge expression/insert,update,delete statements
        public SqlCodeObject TargetName => m_TargetName.Value;

        // statements
        public SqlCodeObject[] Events => m_Events.Value;
        /// <summary>
        /// Events and Actions are read in the same way as the other arrays, with no filtering of
        /// the elements.
        /// </summary>
        public SqlCodeObject[] Actions => m_Actions.Value;

        /// <summary>
        /// Gets a code object's sub-object
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlCodeObject GetObject(string name)
        {
            // This does not go through a LazyObject field: every call reflects again and returns a
            // new wrapper. Such wrappers still compare equal to others around the same node,
            // because equality uses Underlying.
            return GetCodeObject(Underlying, name);
        }

        /// <summary>
        /// Gets a code object's property
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public T GetProperty<T>(string name)
        {
            // The value is returned as T with no wrapping, so node-valued members come back as raw
            // parser objects; use GetObject to get a wrapper.
            return GetProperty<T>(Underlying, name);
        }

        /// <summary>
        /// Returns true if the code object contains the provided token
        /// </summary>
        /// <param name="token">Sql Token</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contains(Token token)
        {
            // Containment is inclusive at both ends. A token that starts exactly at this object's
            // StartLocation passes the first test, because CompareTo returns 0 and only a negative
            // result rejects it.
            var location = token.StartLocation;

            // A token that begins before this object is rejected at once, without reading
            // EndLocation.
            if (location.CompareTo(this.StartLocation) < 0)
            {
                return false;
            }

            location = token.EndLocation;

            // For example, a token whose end equals this object's EndLocation gives CompareTo 0
            // and counts as contained, while one ending a position later gives a positive result
            // and returns false.
            return location.CompareTo(EndLocation) <= 0;
        }

        #region Reflection Functions

        /// <summary>
        /// Every helper passes an empty argument array to ReflectionUtils, so only plain properties
        /// are read and indexers are never read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool HasProperty(object target, string name) => ReflectionUtils.PropertyExists(target, name);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static T GetProperty<T>(object target, string name) => ReflectionUtils.GetProperty<T>(target, name, Array.Empty<object>());

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static T GetNonPublicProperty<T>(object target, string name) => ReflectionUtils.GetNonPublicProperty<T>(target, name, Array.Empty<object>());

        /// <summary>
        /// A null member value is passed through as null instead of being wrapped, so a wrapper
        /// created here never holds a null Underlying.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static SqlCodeObject GetCodeObject(object target, string name) { var p = GetProperty<object>(target, name); if (p == null) return null; else return new SqlCodeObject(p); }

        /// <summary>
        /// This is the same as GetCodeObject except that the member is read through the non-public
        /// path; Parent uses it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static SqlCodeObject GetNonPublicCodeObject(object target, string name) { var p = GetNonPublicProperty<object>(target, name); if (p == null) return null; else return new SqlCodeObject(p); }

        /// <summary>
        /// The collection is read as non-generic IEnumerable, and Cast&lt;object&gt; lets any
        /// element type through. Elements are wrapped one by one in enumeration order, and a null
        /// collection returns null instead of an empty array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static SqlCodeObject[] GetCodeObjects(object target, string name) { var p = GetProperty<IEnumerable>(target, name); if (p == null) return null; else return p.Cast<object>().Select(it => new SqlCodeObject(it)).ToArray(); }
        #endregion Reflection Functions
    }
}
