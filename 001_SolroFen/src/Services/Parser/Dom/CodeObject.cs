using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SolroFen.Reflection;
using SolroFen.Services.Parser.Dom.Navigation;

namespace SolroFen.Services.Parser.Dom
{
    /// <summary>
    /// A node of the parse tree (or a value one of its properties holds), read by name from the
    /// SqlParser's code object. It knows its parent and the whole script's tokens and errors.
    /// </summary>
    public class CodeObject : ILocatable, ITokensNavigatorProvider
    {
        private readonly CodeObject _root;
        private readonly Token[] _tokens;
        private readonly Location[] _errors;

        public CodeObject(object underlying, Token[] scriptTokens, Location[] errors)
        {
            Underlying = underlying;
            _root = this;
            _tokens = scriptTokens;
            _errors = errors;
        }

        private CodeObject(object underlying, CodeObject parent)
        {
            Underlying = underlying;
            Parent = parent;
            _root = parent._root;
            _tokens = parent._tokens;
            _errors = parent._errors;
        }

        /// <summary>
        /// The SqlParser's own object.
        /// </summary>
        public object Underlying { get; }

        public CodeObject Parent { get; }

        /// <summary>
        /// The tokens the object covers; for a collection, those of its items.
        /// </summary>
        public IEnumerable<Token> Tokens
        {
            get
            {
                if (Underlying is IEnumerable && !(Underlying is string))
                    return AsObjectCollection().SelectMany(it => it.Tokens);
                var start = StartLocation;
                var end = EndLocation;
                return _tokens.Where(it => it.StartLocation.CompareTo(start) >= 0 && it.EndLocation.CompareTo(end) <= 0);
            }
        }

        public TokensNavigator TokensNavigator => _tokens.FirstOrDefault()?.TokensNavigator;

        public string Sql => string.Concat(Tokens.Select(it => it.Text));

        public Location StartLocation => Underlying is IEnumerable ? Tokens.FirstOrDefault()?.StartLocation : ToLocation(Underlying.GetProperty("StartLocation"));

        public Location EndLocation => Underlying is IEnumerable ? Tokens.LastOrDefault()?.EndLocation : ToLocation(Underlying.GetProperty("EndLocation"));

        public IEnumerable<CodeObject> Children => ((IEnumerable)Underlying.GetProperty("Children")).Cast<object>().Select(it => new CodeObject(it, this));

        /// <summary>
        /// True when the parser reported an error inside the object.
        /// </summary>
        public bool HasErrors => _errors.Any(it => it.CompareTo(StartLocation) >= 0 && it.CompareTo(EndLocation) < 0);

        /// <summary>
        /// True when the parser's type is so named, or derives from a type so named.
        /// </summary>
        public bool IsInstanceOf(string typeName)
        {
            for (var type = Underlying.GetType(); type != null; type = type.BaseType)
                if (type.Name == typeName)
                    return true;
            return false;
        }

        /// <summary>
        /// This object when it is an instance of the type, otherwise null.
        /// </summary>
        public CodeObject As(string typeName)
        {
            return IsInstanceOf(typeName) ? this : null;
        }

        /// <summary>
        /// This object when it satisfies the predicate, otherwise null.
        /// </summary>
        public CodeObject Examine(Func<CodeObject, bool> predicate)
        {
            return predicate(this) ? this : null;
        }

        /// <summary>
        /// The named property of the parser's object; null when it is null or the object has no such property.
        /// </summary>
        public CodeObject GetObjectProperty(string name)
        {
            var value = Underlying.GetType().GetProperty(name) != null ? Underlying.GetProperty(name) : null;
            return value == null ? null : new CodeObject(value, this);
        }

        public IEnumerable<CodeObject> GetObjectCollectionProperty(string name)
        {
            return GetObjectProperty(name)?.AsObjectCollection() ?? Enumerable.Empty<CodeObject>();
        }

        public T GetProperty<T>(string name)
        {
            return Underlying.GetType().GetProperty(name) != null ? (T)Underlying.GetProperty(name) : default(T);
        }

        /// <summary>
        /// The items of a collection; the children of a node.
        /// </summary>
        public IEnumerable<CodeObject> AsObjectCollection()
        {
            return Underlying is IEnumerable items ? items.Cast<object>().Select(it => new CodeObject(it, this)) : Children;
        }

        /// <summary>
        /// The innermost object that covers the location, or null when the location is outside this one.
        /// </summary>
        public CodeObject FindTerminal(Location location)
        {
            if (location.CompareTo(StartLocation) < 0 || location.CompareTo(EndLocation) > 0)
                return null;
            return Children.Select(it => it.FindTerminal(location)).FirstOrDefault(it => it != null) ?? this;
        }

        /// <summary>
        /// The innermost object, this one or one inside it, that covers the location and satisfies the predicate;
        /// null when none does.
        /// </summary>
        public CodeObject FindRecursive(Location location, Func<CodeObject, bool> predicate)
        {
            if (!location.Within(this))
                return null;
            return Children.Select(it => it.FindRecursive(location, predicate)).FirstOrDefault(it => it != null) ?? (predicate(this) ? this : null);
        }

        /// <summary>
        /// This object or the nearest parent that satisfies the predicate.
        /// </summary>
        public CodeObject FindUp(Func<CodeObject, bool> predicate)
        {
            for (var it = this; it != null; it = it.Parent)
                if (predicate(it))
                    return it;
            return null;
        }

        /// <summary>
        /// The first of the white space and comments right before the object, or its own first token.
        /// </summary>
        public Token EatBackwardNonSignificants()
        {
            var start = StartLocation;
            var before = _tokens.TakeWhile(it => it.EndLocation.CompareTo(start) <= 0).Reverse().TakeWhile(it => !it.IsSignificant).LastOrDefault();
            return before ?? Tokens.First();
        }

        /// <summary>
        /// The last of the white space and comments right after the object, or its own last token.
        /// </summary>
        public Token EatForwardNonSignificants()
        {
            var end = EndLocation;
            var after = _tokens.SkipWhile(it => it.StartLocation.CompareTo(end) < 0).TakeWhile(it => !it.IsSignificant).LastOrDefault();
            return after ?? Tokens.Last();
        }

        private static Location ToLocation(object location)
        {
            return new Location((int)location.GetProperty("LineNumber"), (int)location.GetProperty("ColumnNumber"));
        }
    }
}
