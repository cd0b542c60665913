// SSMS host stand-in: one generic proxy that gives a plain C# object the face of a DTE COM interface. Each interface
// call goes to the backing object's public member of the same name (method, property or event accessor); a member
// the backing object lacks throws NotImplementedException naming it. Equals compares backing objects, so a proxy equals
// itself as a COM object does.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace SsmsHost
{
    /// <summary>A backing object: <see cref="Com"/> is its one proxy, typed as the interfaces given.</summary>
    public abstract class ComObject
    {
        private readonly Type[] _types;
        private object _com;

        protected ComObject(params Type[] types)
        {
            _types = types;
        }

        /// <summary>The proxy (always the same one, so DTE objects compare equal by reference).</summary>
        public object Com => _com ?? (_com = new ComProxy(this, _types).GetTransparentProxy());

        public T As<T>() => (T)Com;
    }

    public sealed class ComProxy : RealProxy, IRemotingTypeInfo
    {
        private readonly Type[] _types;

        internal ComProxy(ComObject target, Type[] types) : base(types[0])
        {
            Target = target;
            _types = types;
        }

        public ComObject Target { get; }

        public string TypeName { get => Target.GetType().Name; set { } }

        /// <summary>The backing object behind a proxy; anything else comes back as it is.</summary>
        public static object Unwrap(object o) =>
            o != null && RemotingServices.IsTransparentProxy(o) && RemotingServices.GetRealProxy(o) is ComProxy p ? p.Target : o;

        public bool CanCastTo(Type fromType, object o) => _types.Any(fromType.IsAssignableFrom);

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var args = call.Args;
            try
            {
                var ret = Dispatch(call.MethodName, args);
                for (var i = 0; i < args.Length; i++)
                    args[i] = Face(args[i]);
                return new ReturnMessage(Face(ret), args, args.Length, call.LogicalCallContext, call);
            }
            catch (TargetInvocationException e)
            {
                return new ReturnMessage(e.InnerException, call);
            }
            catch (Exception e)
            {
                return new ReturnMessage(e, call);
            }
        }

        private static object Face(object o) => o is ComObject c ? c.Com : o;

        private object Dispatch(string name, object[] args)
        {
            var type = Target.GetType();
            if (name == nameof(Equals) && args.Length == 1)
                return Target.Equals(Unwrap(args[0]));
            for (var i = 0; i < args.Length; i++)
                args[i] = args[i] is Missing ? null : args[i]; // an omitted optional COM argument
            var method = type.GetMethods().FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
            if (method != null)
                return method.Invoke(Target, args);
            // COM indexed properties (Events.DocumentEvents[filter], ...) arrive with arguments: a plain property serves.
            var property = name.Length > 4 && (name.StartsWith("get_") || name.StartsWith("set_")) ? type.GetProperty(name.Substring(4)) : null;
            if (property != null && name[0] == 'g')
                return property.GetValue(Target);
            if (property != null && args.Length > 0)
            {
                property.SetValue(Target, args[args.Length - 1]);
                return null;
            }
            throw new NotImplementedException("SSMS host stand-in: " + type.Name + " has no " + name);
        }
    }
}
