// Stands in for LuaInterface and KopiLua: the game's Lua runs for real through NLua (Lua 5.4).
using System;

namespace LuaInterface
{
	public class Lua
	{
		private NLua.Lua lua = new NLua.Lua();

		/// <summary>
		/// Holds the message of the last Lua error in its stack, where LuaManager reads it.
		/// </summary>
		public KopiLua.Lua.lua_State luaState = new KopiLua.Lua.lua_State();

		public object this[string fullPath] {
			get { return lua[fullPath]; }
			set { lua[fullPath] = value; }
		}

		public object[] DoString(string chunk) {
			try {
				return lua.DoString(chunk);
			} catch (NLua.Exceptions.LuaException e) {
				throw luaState.fail(e);
			}
		}

		/// <summary>
		/// Null where the name holds no function.
		/// </summary>
		public LuaFunction GetFunction(string fullPath) {
			NLua.LuaFunction fn = lua[fullPath] as NLua.LuaFunction;
			return fn == null ? null : new LuaFunction(fn, luaState);
		}
	}

	public class LuaFunction
	{
		private NLua.LuaFunction function;
		private KopiLua.Lua.lua_State state;

		internal LuaFunction(NLua.LuaFunction function, KopiLua.Lua.lua_State state) {
			this.function = function;
			this.state = state;
		}

		public object[] Call(params object[] args) {
			try {
				return function.Call(args) ?? new object[0];
			} catch (NLua.Exceptions.LuaException e) {
				throw state.fail(e);
			}
		}
	}
}

namespace KopiLua
{
	public class Lua
	{
		public class LuaException : Exception
		{
			public LuaException(string message, Exception inner) : base(message, inner) {
			}
		}

		public class Value
		{
			public object p;
		}

		public class lua_TValue
		{
			public Value value = new Value();
		}

		public class lua_State
		{
			public lua_TValue[] stack = new lua_TValue[0];

			internal LuaException fail(Exception e) {
				lua_TValue error = new lua_TValue();
				error.value.p = e.Message;
				stack = new lua_TValue[] { error };
				return new LuaException(e.Message, e);
			}
		}
	}
}
