// Stand-in for ToLua's LuaInterface.DelegateTraits<T>: makes a C# delegate of type T that calls a Lua
// function (with a bound self table when given); its return value is converted to T's return type.
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace LuaInterface
{
    public static class DelegateTraits<T>
    {
        public static Delegate Create(LuaFunction func)
        {
            return Create(func, null);
        }

        public static Delegate Create(LuaFunction func, LuaTable self)
        {
            // A null function gives null here, while ToLua's generated delegate factories return a
            // delegate that does nothing.
            if (func == null)
            {
                return null;
            }
            Target target = new Target(func, self);
            MethodInfo invoke = typeof(T).GetMethod("Invoke");
            ParameterExpression[] args = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            Expression call = Expression.Call(Expression.Constant(target), typeof(Target).GetMethod("Invoke"),
                Expression.NewArrayInit(typeof(object), args.Select(a => (Expression)Expression.Convert(a, typeof(object)))));
            Expression body = call;
            if (invoke.ReturnType != typeof(void))
            {
                body = Expression.Convert(Expression.Call(typeof(Target).GetMethod("ChangeType"), call, Expression.Constant(invoke.ReturnType)), invoke.ReturnType);
            }
            return Expression.Lambda(typeof(T), body, args).Compile();
        }

        public class Target
        {
            readonly LuaFunction func;
            readonly LuaTable self;

            public Target(LuaFunction func, LuaTable self)
            {
                this.func = func;
                this.self = self;
            }

            public object Invoke(object[] args)
            {
                if (self != null)
                {
                    object[] withSelf = new object[args.Length + 1];
                    withSelf[0] = self;
                    Array.Copy(args, 0, withSelf, 1, args.Length);
                    args = withSelf;
                }
                object[] results = func.Call(args);
                return results.Length > 0 ? results[0] : null;
            }

            public static object ChangeType(object value, Type type)
            {
                // A nil result becomes the type's default and other values are converted loosely,
                // while ToLua's generated delegates check the result's type and throw on a
                // mismatch.
                if (value == null)
                {
                    return type.IsValueType ? Activator.CreateInstance(type) : null;
                }
                if (type.IsInstanceOfType(value))
                {
                    return value;
                }
                if (type.IsEnum)
                {
                    return Enum.ToObject(type, Convert.ToInt64(value));
                }
                return Convert.ChangeType(value, type);
            }
        }
    }
}
