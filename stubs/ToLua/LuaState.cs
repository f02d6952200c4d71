// Stand-in for ToLua's LuaInterface.LuaState: one Lua 5.4 VM (KeraLua) with ToLua's registration API
// (modules, classes, enums, static libs), DoFile/DoString/GetFunction (Lua's require reads through
// LuaFileUtils), and the handles that tie C# objects to full userdata. A Lua error never longjmps through a C# frame: every registered C# function
// runs in a trampoline that turns a C# exception into an error marker, and a small Lua wrapper calls error().
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;
using KLua = KeraLua.Lua;

namespace LuaInterface
{
    public enum LuaGCOptions
    {
        /// <summary>
        /// Only the collect option is defined here, while ToLua's LuaGCOptions lists every lua_gc
        /// option, such as stop, restart, count and step.
        /// </summary>
        LUA_GCCOLLECT = 2,
    }

    public class LuaState : IDisposable
    {
        // Lua side of the binding. Classes are tables used both as the metatable of their userdata and
        // as the class table scripts see (statics through the class table's own metatable). Getters and
        // setters of RegVar sit in hidden sub-tables, the base class under a hidden key.
        const string Boot = @"
local rawget, rawset, rawequal, error, tostring, setmetatable = rawget, rawset, rawequal, error, tostring, setmetatable
local GET, SET, BASE, SENT = {}, {}, {}, {}
local function lookup(cls, obj, k)
    repeat
        local v = rawget(cls, k)
        if v ~= nil then return v end
        local g = rawget(cls, GET)[k]
        if g ~= nil then return (g(obj)) end
        cls = rawget(cls, BASE)
    until cls == nil
    return nil
end
local function find(cls, which, k)
    repeat
        local f = rawget(cls, which)[k]
        if f ~= nil then return f end
        cls = rawget(cls, BASE)
    until cls == nil
    return nil
end
local function chk(...)
    local a = ...
    if rawequal(a, SENT) then error(select(2, ...), 2) end
    return ...
end
local function mkfunc(cf)
    return function(...) return chk(cf(...)) end
end
-- getters/setters run inside __index/__newindex: the error points at the script line one level up
local function chkvar(...)
    local a = ...
    if rawequal(a, SENT) then error(select(2, ...), 3) end
    return ...
end
local function mkvar(cf)
    return function(...) return chkvar(cf(...)) end
end
local B = {}
B.SENT = SENT
B.mkfunc = mkfunc
function B.newclass(name, gc, tostr)
    local cls = {}
    rawset(cls, GET, {})
    rawset(cls, SET, {})
    cls.__index = function(u, k) return lookup(cls, u, k) end
    cls.__newindex = function(u, k, v)
        local s = find(cls, SET, k)
        if s ~= nil then s(u, v) return end
        if find(cls, GET, k) ~= nil then error('property ' .. tostring(k) .. ' of ' .. name .. ' is read-only', 2) end
        error('field or property ' .. tostring(k) .. ' does not exist in ' .. name, 2)
    end
    cls.__gc = gc
    cls.__tostring = tostr
    setmetatable(cls, {
        __index = function(t, k) return lookup(cls, t, k) end,
        __newindex = function(t, k, v)
            local s = find(cls, SET, k)
            if s ~= nil then s(t, v) else rawset(t, k, v) end
        end,
    })
    return cls
end
function B.setbase(cls, base) rawset(cls, BASE, base) end
function B.regfunc(t, name, cf) rawset(t, name, mkfunc(cf)) end
function B.regvar(cls, name, g, s)
    if g ~= nil then rawget(cls, GET)[name] = mkvar(g) end
    if s ~= nil then rawget(cls, SET)[name] = mkvar(s) end
end
function B.resolve(name)
    local v = _G
    for part in string.gmatch(name, '[^%.]+') do
        if type(v) ~= 'table' and type(v) ~= 'userdata' then return nil end
        v = v[part]
    end
    return v
end
function B.traceback(msg)
    if type(msg) ~= 'string' then msg = tostring(msg) end
    return debug.traceback(msg, 2)
end
function B.start(readfile, log)
    local select, concat = select, table.concat
    print = function(...)
        local n = select('#', ...)
        local t = {}
        for i = 1, n do t[i] = tostring((select(i, ...))) end
        log(concat(t, '\t'))
    end
    table.insert(package.searchers, 2, function(name)
        local src, chunk = readfile(name)
        if src == nil then return '\n\tno file ' .. name .. ' in LuaFileUtils' end
        local f, err = load(src, '@' .. chunk)
        if f == nil then error(err, 0) end
        return f, chunk
    end)
end
return B
";

        static readonly Dictionary<IntPtr, LuaState> s_States = new Dictionary<IntPtr, LuaState>();
        static LuaState s_Last;
        static readonly KeraLua.LuaFunction s_Trampoline = Trampoline;
        static readonly KeraLua.LuaFunction s_Collect = Collect;

        internal KLua lua;
        IntPtr mainHandle;
        bool started;

        // the C# functions behind the trampolines (kept alive here)
        readonly List<LuaCSFunction> funcs = new List<LuaCSFunction>();

        // object handles: a userdata holds an index into objects
        readonly List<object> objects = new List<object>();
        readonly Stack<int> freeSlots = new Stack<int>();
        readonly Dictionary<object, int> handles = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        readonly Dictionary<Enum, object> enumBoxes = new Dictionary<Enum, object>();

        // registered class tables by type, and the types whose pushes resolved to one of them
        readonly Dictionary<Type, int> metaRefs = new Dictionary<Type, int>();
        readonly Dictionary<Type, int> metaOfType = new Dictionary<Type, int>();
        readonly HashSet<IntPtr> metaPtrs = new HashSet<IntPtr>();

        readonly Stack<int> modules = new Stack<int>();
        int classRef = -1;

        int uboxRef, sentRef, newClassRef, setBaseRef, regFuncRef, regVarRef, mkFuncRef, resolveRef, tracebackRef, startRef;
        int gcRef, toStringRef;

        public IntPtr L
        {
            get { return lua.Handle; }
        }

        public LuaState()
        {
            lua = new KLua(true);
            lua.Encoding = Encoding.UTF8;
            mainHandle = lua.Handle;
            s_States[mainHandle] = this;

            // handle -> userdata, weak so that unused userdata can be collected
            lua.NewTable();
            lua.NewTable();
            lua.PushString("v");
            lua.SetField(-2, "__mode");
            lua.SetMetaTable(-2);
            uboxRef = lua.Ref(LuaRegistry.Index);

            if (lua.LoadString(Boot, "tolua") != LuaStatus.OK || lua.PCall(0, 1, 0) != LuaStatus.OK)
            {
                throw new LuaException(lua.ToString(-1));
            }
            sentRef = FieldRef("SENT");
            newClassRef = FieldRef("newclass");
            setBaseRef = FieldRef("setbase");
            regFuncRef = FieldRef("regfunc");
            regVarRef = FieldRef("regvar");
            mkFuncRef = FieldRef("mkfunc");
            resolveRef = FieldRef("resolve");
            tracebackRef = FieldRef("traceback");
            startRef = FieldRef("start");
            lua.Pop(1);

            lua.PushCFunction(s_Collect);
            gcRef = lua.Ref(LuaRegistry.Index);
            PushFunction(ToLua.op_ToString);
            toStringRef = lua.Ref(LuaRegistry.Index);
        }

        int FieldRef(string name)
        {
            lua.PushString(name);
            lua.RawGet(-2);
            return lua.Ref(LuaRegistry.Index);
        }

        internal static LuaState Get(IntPtr L)
        {
            LuaState last = s_Last;
            if (last != null && last.lua != null && (L == last.mainHandle))
            {
                return last;
            }
            IntPtr main = KLua.FromIntPtr(L).MainThread.Handle;
            LuaState state;
            if (!s_States.TryGetValue(main, out state))
            {
                throw new LuaException("no LuaState for this lua_State");
            }
            s_Last = state;
            return state;
        }

        // ---- the trampoline: runs a registered C# function and never lets an exception or a Lua error cross it

        static int Trampoline(IntPtr L)
        {
            KLua l = KLua.FromIntPtr(L);
            int n;
            LuaState state = null;
            try
            {
                state = Get(L);
                int idx = (int)l.ToInteger(KLua.UpValueIndex(1));
                n = state.funcs[idx](L);
            }
            catch (Exception e)
            {
                n = LuaDLL.toluaL_exception(L, e);
            }
            if (n < 0)
            {
                // the message is on top: return (marker, message) and let the Lua wrapper raise it
                if (state == null)
                {
                    return 0;
                }
                l.RawGetInteger(LuaRegistry.Index, state.sentRef);
                l.Insert(-2);
                return 2;
            }
            return n;
        }

        static int Collect(IntPtr L)
        {
            try
            {
                KLua l = KLua.FromIntPtr(L);
                IntPtr p = l.ToUserData(1);
                if (p != IntPtr.Zero)
                {
                    LuaState state = Get(L);
                    state.FreeSlot(Marshal.ReadInt32(p));
                }
            }
            catch (Exception)
            {
            }
            return 0;
        }

        // pushes a registered C# function as a plain Lua function (trampoline + error-raising wrapper)
        internal void PushFunction(LuaCSFunction func)
        {
            lua.RawGetInteger(LuaRegistry.Index, mkFuncRef);
            PushCClosure(func);
            Call(1, 1);
        }

        void PushCClosure(LuaCSFunction func)
        {
            funcs.Add(func);
            lua.PushInteger(funcs.Count - 1);
            lua.PushCClosure(s_Trampoline, 1);
        }

        // calls the function below nargs arguments; the Lua helpers used here do not fail
        void Call(int nargs, int nresults)
        {
            if (lua.PCall(nargs, nresults, 0) != LuaStatus.OK)
            {
                string msg = lua.ToString(-1);
                lua.Pop(1);
                throw new LuaException(msg);
            }
        }

        // ---- object handles

        internal void PushObject(IntPtr L, object o)
        {
            KLua l = KLua.FromIntPtr(L);
            if (o == null || (o is UnityEngine.Object && (UnityEngine.Object)o == null))
            {
                l.PushNil();
                return;
            }
            Enum e = o as Enum;
            if (e != null)
            {
                object box;
                if (!enumBoxes.TryGetValue(e, out box))
                {
                    enumBoxes[e] = e;
                    box = e;
                }
                o = box;
            }
            int idx;
            if (handles.TryGetValue(o, out idx))
            {
                l.RawGetInteger(LuaRegistry.Index, uboxRef);
                if (l.RawGetInteger(-1, idx) == LuaType.UserData)
                {
                    l.Remove(-2);
                    return;
                }
                l.Pop(2);
            }
            int mt = MetaOf(o.GetType());
            IntPtr p = l.NewUserData(sizeof(int));
            if (freeSlots.Count > 0)
            {
                idx = freeSlots.Pop();
                objects[idx] = o;
            }
            else
            {
                idx = objects.Count;
                objects.Add(o);
            }
            handles[o] = idx;
            Marshal.WriteInt32(p, idx);
            l.RawGetInteger(LuaRegistry.Index, mt);
            l.SetMetaTable(-2);
            l.RawGetInteger(LuaRegistry.Index, uboxRef);
            l.PushCopy(-2);
            l.RawSetInteger(-2, idx);
            l.Pop(1);
        }

        // the object of a userdata made by PushObject, else null
        internal object ToObject(IntPtr L, int pos)
        {
            KLua l = KLua.FromIntPtr(L);
            if (l.Type(pos) != LuaType.UserData || !l.GetMetaTable(pos))
            {
                return null;
            }
            IntPtr mt = l.ToPointer(-1);
            l.Pop(1);
            if (!metaPtrs.Contains(mt))
            {
                return null;
            }
            int idx = Marshal.ReadInt32(l.ToUserData(pos));
            return idx >= 0 && idx < objects.Count ? objects[idx] : null;
        }

        void FreeSlot(int idx)
        {
            if (idx < 0 || idx >= objects.Count || objects[idx] == null)
            {
                return;
            }
            object o = objects[idx];
            objects[idx] = null;
            int cur;
            if (handles.TryGetValue(o, out cur) && cur == idx)
            {
                handles.Remove(o);
            }
            freeSlots.Push(idx);
        }

        int MetaOf(Type t)
        {
            int mt;
            if (metaOfType.TryGetValue(t, out mt))
            {
                return mt;
            }
            mt = -1;
            for (Type x = t; x != null; x = x.BaseType)
            {
                if (metaRefs.TryGetValue(x, out mt))
                {
                    break;
                }
            }
            if (mt == -1)
            {
                mt = GetMeta(typeof(object));
            }
            metaOfType[t] = mt;
            return mt;
        }

        int GetMeta(Type t)
        {
            int mt;
            if (!metaRefs.TryGetValue(t, out mt))
            {
                mt = NewClass(TypeName(t));
                metaRefs[t] = mt;
                metaOfType.Clear();
            }
            return mt;
        }

        int NewClass(string name)
        {
            lua.RawGetInteger(LuaRegistry.Index, newClassRef);
            lua.PushString(name);
            lua.RawGetInteger(LuaRegistry.Index, gcRef);
            lua.RawGetInteger(LuaRegistry.Index, toStringRef);
            Call(3, 1);
            metaPtrs.Add(lua.ToPointer(-1));
            return lua.Ref(LuaRegistry.Index);
        }

        static string TypeName(Type t)
        {
            if (!t.IsGenericType)
            {
                return t.FullName ?? t.Name;
            }
            string n = t.Name;
            int tick = n.IndexOf('`');
            if (tick >= 0)
            {
                n = n.Substring(0, tick);
            }
            List<string> args = new List<string>();
            foreach (Type a in t.GetGenericArguments())
            {
                args.Add(TypeName(a));
            }
            return n + "<" + string.Join(",", args) + ">";
        }

        // ---- registration

        public void BeginModule(string name)
        {
            if (name == null && modules.Count == 0)
            {
                lua.PushGlobalTable();
            }
            else
            {
                if (modules.Count == 0)
                {
                    lua.PushGlobalTable();
                }
                else
                {
                    lua.RawGetInteger(LuaRegistry.Index, modules.Peek());
                }
                if (name == null)
                {
                    modules.Push(lua.Ref(LuaRegistry.Index));
                    return;
                }
                lua.PushString(name);
                if (lua.RawGet(-2) != LuaType.Table)
                {
                    lua.Pop(1);
                    lua.NewTable();
                    lua.PushString(name);
                    lua.PushCopy(-2);
                    lua.RawSet(-4);
                }
                lua.Remove(-2);
            }
            modules.Push(lua.Ref(LuaRegistry.Index));
        }

        public void EndModule()
        {
            lua.Unref(LuaRegistry.Index, modules.Pop());
        }

        public void BeginClass(Type t, Type baseType, string name = null)
        {
            int cls = GetMeta(t);
            if (baseType != null)
            {
                int b = GetMeta(baseType);
                lua.RawGetInteger(LuaRegistry.Index, setBaseRef);
                lua.RawGetInteger(LuaRegistry.Index, cls);
                lua.RawGetInteger(LuaRegistry.Index, b);
                Call(2, 0);
            }
            if (name == null)
            {
                name = t.Name;
            }
            SetInModule(name, cls);
            classRef = cls;
        }

        public void EndClass()
        {
            classRef = -1;
        }

        public void BeginEnum(Type t)
        {
            BeginClass(t, null, null);
        }

        public void EndEnum()
        {
            classRef = -1;
        }

        public void BeginStaticLibs(string name)
        {
            int cls = NewClass(name);
            SetInModule(name, cls);
            classRef = cls;
        }

        public void EndStaticLibs()
        {
            classRef = -1;
        }

        void SetInModule(string name, int tableRef)
        {
            PushModule();
            lua.PushString(name);
            lua.RawGetInteger(LuaRegistry.Index, tableRef);
            lua.RawSet(-3);
            lua.Pop(1);
        }

        void PushModule()
        {
            if (modules.Count == 0)
            {
                lua.PushGlobalTable();
            }
            else
            {
                lua.RawGetInteger(LuaRegistry.Index, modules.Peek());
            }
        }

        void PushTarget()
        {
            if (classRef != -1)
            {
                lua.RawGetInteger(LuaRegistry.Index, classRef);
            }
            else
            {
                PushModule();
            }
        }

        public void RegFunction(string name, LuaCSFunction func)
        {
            lua.RawGetInteger(LuaRegistry.Index, regFuncRef);
            PushTarget();
            lua.PushString(name);
            PushCClosure(func);
            Call(3, 0);
        }

        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            lua.RawGetInteger(LuaRegistry.Index, regVarRef);
            PushTarget();
            lua.PushString(name);
            if (get != null) PushCClosure(get); else lua.PushNil();
            if (set != null) PushCClosure(set); else lua.PushNil();
            Call(4, 0);
        }

        public void RegConstant(string name, double d)
        {
            PushTarget();
            lua.PushString(name);
            lua.PushNumber(d);
            lua.RawSet(-3);
            lua.Pop(1);
        }

        // ---- running Lua

        // Lua-side start: print goes to Debug.Log, require reads through LuaFileUtils
        public void Start()
        {
            if (started)
            {
                return;
            }
            started = true;
            lua.RawGetInteger(LuaRegistry.Index, startRef);
            PushFunction(ReadFileForRequire);
            PushFunction(Log);
            Call(2, 0);
        }

        static int ReadFileForRequire(IntPtr L)
        {
            KLua l = KLua.FromIntPtr(L);
            string name = l.ToString(1);
            string file = name.Replace('.', '/');
            byte[] bytes = LuaFileUtils.Instance.ReadFile(file);
            if (bytes == null)
            {
                l.PushNil();
                return 1;
            }
            l.PushBuffer(bytes);
            l.PushString(file.EndsWith(".lua") ? file : file + ".lua");
            return 2;
        }

        static int Log(IntPtr L)
        {
            UnityEngine.Debug.Log(KLua.FromIntPtr(L).ToString(1));
            return 0;
        }

        public void DoString(string chunk, string chunkName = "LuaState.cs")
        {
            Run(Encoding.UTF8.GetBytes(chunk), chunkName);
        }

        public void DoFile(string fileName)
        {
            byte[] bytes = LuaFileUtils.Instance.ReadFile(fileName);
            if (bytes == null)
            {
                throw new LuaException(string.Format("cannot open {0}: no such file in LuaFileUtils", fileName));
            }
            Run(bytes, "@" + (fileName.EndsWith(".lua") ? fileName : fileName + ".lua"));
        }

        void Run(byte[] bytes, string chunkName)
        {
            int top = lua.GetTop();
            lua.RawGetInteger(LuaRegistry.Index, tracebackRef);
            if (lua.LoadBuffer(bytes, chunkName) != LuaStatus.OK)
            {
                string msg = lua.ToString(-1);
                lua.SetTop(top);
                throw new LuaException(msg);
            }
            LuaStatus st = lua.PCall(0, 0, top + 1);
            if (st != LuaStatus.OK)
            {
                string msg = lua.ToString(-1);
                lua.SetTop(top);
                throw new LuaException(msg);
            }
            lua.SetTop(top);
        }

        // "Game.OnInitOK" -> the Lua function there, or null
        public LuaFunction GetFunction(string name)
        {
            // Each call makes a new registry reference, and a missing name gives null with no
            // message, while ToLua's GetFunction caches functions by name and logs a missing one
            // unless told not to.
            int top = lua.GetTop();
            lua.RawGetInteger(LuaRegistry.Index, resolveRef);
            lua.PushString(name);
            if (lua.PCall(1, 1, 0) != LuaStatus.OK || lua.Type(-1) != LuaType.Function)
            {
                lua.SetTop(top);
                return null;
            }
            return new LuaFunction(lua.Ref(LuaRegistry.Index), this);
        }

        // calls the function below the arguments with the traceback handler; results pushed, or a LuaException
        internal int PCall(int top, int nargs)
        {
            // stack: ... [top] handler func args...
            if (lua.PCall(nargs, -1, top + 1) != LuaStatus.OK)
            {
                string msg = lua.ToString(-1);
                lua.SetTop(top);
                throw new LuaException(msg);
            }
            return lua.GetTop() - (top + 1);
        }

        internal void PushTraceback()
        {
            lua.RawGetInteger(LuaRegistry.Index, tracebackRef);
        }

        internal void Unref(int reference)
        {
            if (lua != null)
            {
                lua.Unref(LuaRegistry.Index, reference);
            }
        }

        public void CheckTop()
        {
            int n = lua.GetTop();
            // A non-zero top is logged as a warning and reset to zero here, while ToLua's CheckTop
            // throws a LuaException with this message.
            if (n != 0)
            {
                UnityEngine.Debug.LogWarning(string.Format("Lua stack top is {0}", n));
                lua.SetTop(0);
            }
        }

        public int LuaGC(LuaGCOptions what, int data = 0)
        {
            return lua.GarbageCollector((KeraLua.LuaGC)what, data);
        }

        public void Dispose()
        {
            if (lua == null)
            {
                return;
            }
            // the __gc of the remaining userdata runs during Close and finds this state through s_Last
            s_Last = this;
            lua.Close();
            lua = null;
            s_States.Remove(mainHandle);
            if (s_Last == this)
            {
                s_Last = null;
            }
            objects.Clear();
            handles.Clear();
        }
    }
}
