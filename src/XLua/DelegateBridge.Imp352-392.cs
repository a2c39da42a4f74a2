/*
 * Each method below runs one Lua function held by this bridge with typed C# arguments. It takes
 * the environment lock and stages an error handler and the function on the Lua stack. It then
 * pushes the C# arguments left to right and calls PCall with the argument count and a result count
 * of 0 or 1. Afterwards it converts any result back to C# and resets the stack top. All of them
 * share the environment's raw state, translator and lock. They differ only in parameter types,
 * argument count and how the single result is converted. Every stack index is taken relative to
 * errFunc, so each call works whatever height the stack had on entry.
 */
using XLua;
using System;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Pushes an object and an enum value, then calls with 2 arguments and no results. The enum
        /// goes through translator.Push rather than PushAny, so the translator's typed overload for
        /// that enum is used instead of boxing it to object.
        /// </summary>
        public void __Gen_Delegate_Imp352(System.Object P_0, GameFramework.Messaging.Components.AbstractClasses.RunOnMessageAttribute.SubscribeTypeOptions P_1)
        {
			// luaEnvLock is shared by every call into this environment. Holding it across push,
			// call and read keeps another thread from interleaving its own values on the same
			// stack between these steps. The lock is released even if an exception leaves the
			// block.
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				// pcall_prepare places the error handler referenced by errorFuncRef and then the
				// function referenced by luaReference on the stack, and returns the handler's
				// index. The function therefore sits at errFunc + 1. After a protected call, the
				// first result takes the function's slot, which is why every method reads its
				// result there.
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				// Arguments go in declaration order because the Lua function receives them
				// positionally: P_0 becomes its first parameter, P_1 its second.
				translator.PushAny(L, P_0);
				translator.Push(L, P_1);
				
				
				// The 2 must equal the number of values pushed above, and 0 asks for no results. A
				// mismatch would change which stack slot is taken as the function and which values
				// it sees as arguments.
				PCall(L, 2, 0, errFunc);
				// Setting the top to errFunc - 1 drops the handler and anything the call left
				// behind, restoring the stack to its height on entry. Example: an entry top of 5
				// gives errFunc 6, and settop(5) removes slots 6 and above.
				LuaAPI.lua_settop(L, errFunc - 1);
			}
        }
        
        /// <summary>
        /// Takes no arguments and asks PCall for exactly one result, which is fetched through
        /// GetObject with the declared type and then cast to it.
        /// </summary>
        public GameFramework.Messaging.MessageLog __Gen_Delegate_Imp353()
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				PCall(L, 0, 1, errFunc);
				// The result is read before settop because settop discards slot errFunc + 1.
				// Swapping the two lines would read whatever occupies that index afterwards.
				GameFramework.Messaging.MessageLog __gen_ret = (GameFramework.Messaging.MessageLog)translator.GetObject(L, errFunc + 1, typeof(GameFramework.Messaging.MessageLog));
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
        }
        
        /// <summary>
        /// Six arguments and no result. The enum parameter P_1 uses the typed Push overload, while
        /// P_0 and the four trailing objects are handed to PushAny as object.
        /// </summary>
        public void __Gen_Delegate_Imp354(System.Object P_0, GameFramework.Messaging.LogEntryType P_1, System.Object P_2, System.Object P_3, System.Object P_4, System.Object P_5)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				translator.Push(L, P_1);
				translator.PushAny(L, P_2);
				translator.PushAny(L, P_3);
				translator.PushAny(L, P_4);
				translator.PushAny(L, P_5);
				
				
				// Trace with an empty stack on entry: errFunc is 1, the function is at 2 and the
				// arguments fill 3 to 8. The count 6 tells PCall the function lies six slots below
				// the top.
				PCall(L, 6, 0, errFunc);
				LuaAPI.lua_settop(L, errFunc - 1);
			}
        }
        
        /// <summary>
        /// Same pattern with the enum first: four arguments, no result, and the enum through typed
        /// Push.
        /// </summary>
        public void __Gen_Delegate_Imp355(GameFramework.Messaging.LogEntryType P_0, System.Object P_1, System.Object P_2, System.Object P_3)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.Push(L, P_0);
				translator.PushAny(L, P_1);
				translator.PushAny(L, P_2);
				translator.PushAny(L, P_3);
				
				
				PCall(L, 4, 0, errFunc);
				LuaAPI.lua_settop(L, errFunc - 1);
			}
        }
        
        /// <summary>
        /// One argument and one result, converted with GetObject to the declared Unity networking
        /// type and cast.
        /// </summary>
        public UnityEngine.Networking.NetworkClient __Gen_Delegate_Imp356(System.Object P_0)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				
				// Because one result is requested, Lua pads a missing return with nil, so slot
				// errFunc + 1 always exists when it is read below.
				PCall(L, 1, 1, errFunc);
				UnityEngine.Networking.NetworkClient __gen_ret = (UnityEngine.Networking.NetworkClient)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Networking.NetworkClient));
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
        }
        
        /// <summary>
        /// The float argument is pushed as a plain Lua number. The Nullable&lt;bool&gt; goes
        /// through PushAny, and boxing it yields either a boxed bool or a null reference, depending
        /// on whether it has a value.
        /// </summary>
        public float __Gen_Delegate_Imp357(System.Object P_0, System.Object P_1, float P_2, System.Nullable<System.Boolean> P_3)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				translator.PushAny(L, P_1);
				LuaAPI.lua_pushnumber(L, P_2);
				translator.PushAny(L, P_3);
				
				PCall(L, 4, 1, errFunc);
				// lua_tonumber yields a double, so the cast narrows it to float: 0.1 comes back as
				// the nearest float, and values beyond float range become infinity. Under standard
				// Lua rules, a nil or non-numeric result converts to 0.
				float __gen_ret = (float)LuaAPI.lua_tonumber(L, errFunc + 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
        }
        
        /// <summary>
        /// Integer counterpart of the float variant: the int argument is pushed with the xLua
        /// integer helper, and the result is read back with the matching helper.
        /// </summary>
        public int __Gen_Delegate_Imp358(System.Object P_0, System.Object P_1, int P_2, System.Nullable<System.Boolean> P_3)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				translator.PushAny(L, P_1);
				LuaAPI.xlua_pushinteger(L, P_2);
				translator.PushAny(L, P_3);
				
				PCall(L, 4, 1, errFunc);
				int __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
        }
        
        /// <summary>
        /// All four arguments, including the nullable flag, go through PushAny, and the single
        /// result is read as a string.
        /// </summary>
        public string __Gen_Delegate_Imp359(System.Object P_0, System.Object P_1, System.Object P_2, System.Nullable<System.Boolean> P_3)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				translator.PushAny(L, P_1);
				translator.PushAny(L, P_2);
				translator.PushAny(L, P_3);
				
				PCall(L, 4, 1, errFunc);
				// lua_tostring converts the result slot to a C# string, and a numeric result is
				// turned into its string form under standard Lua rules.
				string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
        }
        
        /// <summary>
        /// The bool argument is pushed as a Lua boolean directly, not boxed through PushAny, and
        /// the result is read back as a bool.
        /// </summary>
        public bool __Gen_Delegate_Imp360(System.Object P_0, System.Object P_1, bool P_2, System.Nullable<System.Boolean> P_3)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				translator.PushAny(L, P_1);
				LuaAPI.lua_pushboolean(L, P_2);
				translator.PushAny(L, P_3);
				
				PCall(L, 4, 1, errFunc);
				// lua_toboolean follows Lua truthiness: only nil and false give false. A returned
				// 0 or empty string yields true, and a missing return, padded to nil, yields
				// false.
				bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
        }
        
        /// <summary>
        /// Three-argument form of the bool-returning bridge, with the nullable flag as the last
        /// argument.
        /// </summary>
        public bool __Gen_Delegate_Imp361(System.Object P_0, System.Object P_1, System.Nullable<System.Boolean> P_2)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				translator.PushAny(L, P_1);
				translator.PushAny(L, P_2);
				
				PCall(L, 3, 1, errFunc);
				bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
        }
        
        /// <summary>
        /// Same argument layout as the float-returning variant but asks for 0 results, so nothing
        /// is read back and the stack is only reset.
        /// </summary>
        public void __Gen_Delegate_Imp362(System.Object P_0, System.Object P_1, float P_2, System.Nullable<System.Boolean> P_3)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				translator.PushAny(L, P_1);
				LuaAPI.lua_pushnumber(L, P_2);
				translator.PushAny(L, P_3);
				
				PCall(L, 4, 0, errFunc);
				LuaAPI.lua_settop(L, errFunc - 1);
			}
        }
        
        /// <summary>
        /// Void counterpart of the int-returning bridge; the int is still pushed with the xLua
        /// integer helper.
        /// </summary>
        public void __Gen_Delegate_Imp363(System.Object P_0, System.Object P_1, int P_2, System.Nullable<System.Boolean> P_3)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				translator.PushAny(L, P_1);
				LuaAPI.xlua_pushinteger(L, P_2);
				translator.PushAny(L, P_3);
				
				PCall(L, 4, 0, errFunc);
				LuaAPI.lua_settop(L, errFunc - 1);
			}
        }
        
        /// <summary>
        /// Void form taking three objects and a nullable flag, all pushed through PushAny.
        /// </summary>
        public void __Gen_Delegate_Imp364(System.Object P_0, System.Object P_1, System.Object P_2, System.Nullable<System.Boolean> P_3)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				translator.PushAny(L, P_1);
				translator.PushAny(L, P_2);
				translator.PushAny(L, P_3);
				
				PCall(L, 4, 0, errFunc);
				LuaAPI.lua_settop(L, errFunc - 1);
			}
        }
        
        /// <summary>
        /// Void counterpart of the bool-returning bridge; the bool argument is pushed as a Lua
        /// boolean.
        /// </summary>
        public void __Gen_Delegate_Imp365(System.Object P_0, System.Object P_1, bool P_2, System.Nullable<System.Boolean> P_3)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				translator.PushAny(L, P_1);
				LuaAPI.lua_pushboolean(L, P_2);
				translator.PushAny(L, P_3);
				
				PCall(L, 4, 0, errFunc);
				LuaAPI.lua_settop(L, errFunc - 1);
			}
        }
        
        /// <summary>
        /// The nullable Vector2 argument is boxed into PushAny, so a null P_2 arrives as a null
        /// reference and a value as a boxed Vector2. The result comes back through translator.Get
        /// with an out Nullable&lt;Vector2&gt; rather than GetObject and a cast.
        /// </summary>
        public System.Nullable<UnityEngine.Vector2> __Gen_Delegate_Imp366(System.Object P_0, System.Object P_1, System.Nullable<UnityEngine.Vector2> P_2, System.Nullable<System.Boolean> P_3)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				translator.PushAny(L, P_1);
				translator.PushAny(L, P_2);
				translator.PushAny(L, P_3);
				
				PCall(L, 4, 1, errFunc);
				
                // Get fills __gen_ret from slot errFunc + 1, and it must run before settop
                // discards that slot.
                System.Nullable<UnityEngine.Vector2> __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
        }
        
        /// <summary>
        /// Vector3 form of the nullable bridge above, with the same Get-based read of the result.
        /// </summary>
        public System.Nullable<UnityEngine.Vector3> __Gen_Delegate_Imp367(System.Object P_0, System.Object P_1, System.Nullable<UnityEngine.Vector3> P_2, System.Nullable<System.Boolean> P_3)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				translator.PushAny(L, P_1);
				translator.PushAny(L, P_2);
				translator.PushAny(L, P_3);
				
				PCall(L, 4, 1, errFunc);
				
                System.Nullable<UnityEngine.Vector3> __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
        }
        
        /// <summary>
        /// Color form of the nullable bridge, with the same Get-based read of the result.
        /// </summary>
        public System.Nullable<UnityEngine.Color> __Gen_Delegate_Imp368(System.Object P_0, System.Object P_1, System.Nullable<UnityEngine.Color> P_2, System.Nullable<System.Boolean> P_3)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				translator.PushAny(L, P_1);
				translator.PushAny(L, P_2);
				translator.PushAny(L, P_3);
				
				PCall(L, 4, 1, errFunc);
				
                System.Nullable<UnityEngine.Color> __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
        }
        
        /// <summary>
        /// A non-nullable Vector2 goes through the translator's dedicated PushUnityEngineVector2
        /// instead of PushAny, so the struct is not boxed to object on the way in.
        /// </summary>
        public void __Gen_Delegate_Imp369(System.Object P_0, System.Object P_1, UnityEngine.Vector2 P_2, System.Nullable<System.Boolean> P_3)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				translator.PushAny(L, P_1);
				translator.PushUnityEngineVector2(L, P_2);
				translator.PushAny(L, P_3);
				
				PCall(L, 4, 0, errFunc);
				LuaAPI.lua_settop(L, errFunc - 1);
			}
        }
        
        /// <summary>
        /// Vector3 counterpart using PushUnityEngineVector3, with no result.
        /// </summary>
        public void __Gen_Delegate_Imp370(System.Object P_0, System.Object P_1, UnityEngine.Vector3 P_2, System.Nullable<System.Boolean> P_3)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				translator.PushAny(L, P_1);
				translator.PushUnityEngineVector3(L, P_2);
				translator.PushAny(L, P_3);
				
				PCall(L, 4, 0, errFunc);
				LuaAPI.lua_settop(L, errFunc - 1);
			}
        }
        
        /// <summary>
        /// Color counterpart using PushUnityEngineColor, with no result.
        /// </summary>
        public void __Gen_Delegate_Imp371(System.Object P_0, System.Object P_1, UnityEngine.Color P_2, System.Nullable<System.Boolean> P_3)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				translator.PushAny(L, P_1);
				translator.PushUnityEngineColor(L, P_2);
				translator.PushAny(L, P_3);
				
				PCall(L, 4, 0, errFunc);
				LuaAPI.lua_settop(L, errFunc - 1);
			}
        }
        
        /// <summary>
        /// No arguments and one result, fetched with GetObject against the interface type and cast
        /// to it.
        /// </summary>
        public GameFramework.Preferences.IPreferences __Gen_Delegate_Imp372()
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				PCall(L, 0, 1, errFunc);
				GameFramework.Preferences.IPreferences __gen_ret = (GameFramework.Preferences.IPreferences)translator.GetObject(L, errFunc + 1, typeof(GameFramework.Preferences.IPreferences));
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
        }
        
        /// <summary>
        /// Three-argument float bridge: the object, the float as a Lua number, and the nullable
        /// flag. The result is narrowed from double to float.
        /// </summary>
        public float __Gen_Delegate_Imp373(System.Object P_0, float P_1, System.Nullable<System.Boolean> P_2)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				LuaAPI.lua_pushnumber(L, P_1);
				translator.PushAny(L, P_2);
				
				PCall(L, 3, 1, errFunc);
				float __gen_ret = (float)LuaAPI.lua_tonumber(L, errFunc + 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
        }
        
        /// <summary>
        /// Three-argument int bridge, using the xLua integer helpers both to push the argument and
        /// to read the result.
        /// </summary>
        public int __Gen_Delegate_Imp374(System.Object P_0, int P_1, System.Nullable<System.Boolean> P_2)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				LuaAPI.xlua_pushinteger(L, P_1);
				translator.PushAny(L, P_2);
				
				PCall(L, 3, 1, errFunc);
				int __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
        }
        
        /// <summary>
        /// Three-argument string bridge; the result is converted with lua_tostring before the stack
        /// is reset.
        /// </summary>
        public string __Gen_Delegate_Imp375(System.Object P_0, System.Object P_1, System.Nullable<System.Boolean> P_2)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				translator.PushAny(L, P_1);
				translator.PushAny(L, P_2);
				
				PCall(L, 3, 1, errFunc);
				string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
        }
        
        /// <summary>
        /// Three-argument bool bridge; a returned nil or false yields false, and any other value
        /// yields true.
        /// </summary>
        public bool __Gen_Delegate_Imp376(System.Object P_0, bool P_1, System.Nullable<System.Boolean> P_2)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				LuaAPI.lua_pushboolean(L, P_1);
				translator.PushAny(L, P_2);
				
				PCall(L, 3, 1, errFunc);
				bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
        }
        
        /// <summary>
        /// Nullable Vector2 in and out with three arguments; the result is read with the typed Get
        /// overload.
        /// </summary>
        public System.Nullable<UnityEngine.Vector2> __Gen_Delegate_Imp377(System.Object P_0, System.Nullable<UnityEngine.Vector2> P_1, System.Nullable<System.Boolean> P_2)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				translator.PushAny(L, P_1);
				translator.PushAny(L, P_2);
				
				PCall(L, 3, 1, errFunc);
				
                System.Nullable<UnityEngine.Vector2> __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
        }
        
        /// <summary>
        /// Nullable Vector3 in and out with three arguments, following the same Get-based read.
        /// </summary>
        public System.Nullable<UnityEngine.Vector3> __Gen_Delegate_Imp378(System.Object P_0, System.Nullable<UnityEngine.Vector3> P_1, System.Nullable<System.Boolean> P_2)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				translator.PushAny(L, P_1);
				translator.PushAny(L, P_2);
				
				PCall(L, 3, 1, errFunc);
				
                System.Nullable<UnityEngine.Vector3> __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
        }
        
        /// <summary>
        /// Nullable Color in and out with three arguments, following the same Get-based read.
        /// </summary>
        public System.Nullable<UnityEngine.Color> __Gen_Delegate_Imp379(System.Object P_0, System.Nullable<UnityEngine.Color> P_1, System.Nullable<System.Boolean> P_2)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				translator.PushAny(L, P_1);
				translator.PushAny(L, P_2);
				
				PCall(L, 3, 1, errFunc);
				
                System.Nullable<UnityEngine.Color> __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
        }
        
        /// <summary>
        /// Void three-argument form with the float pushed as a Lua number.
        /// </summary>
        public void __Gen_Delegate_Imp380(System.Object P_0, float P_1, System.Nullable<System.Boolean> P_2)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				LuaAPI.lua_pushnumber(L, P_1);
				translator.PushAny(L, P_2);
				
				PCall(L, 3, 0, errFunc);
				LuaAPI.lua_settop(L, errFunc - 1);
			}
        }
        
        /// <summary>
        /// Void three-argument form with the int pushed through the xLua integer helper.
        /// </summary>
        public void __Gen_Delegate_Imp381(System.Object P_0, int P_1, System.Nullable<System.Boolean> P_2)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				LuaAPI.xlua_pushinteger(L, P_1);
				translator.PushAny(L, P_2);
				
				PCall(L, 3, 0, errFunc);
				LuaAPI.lua_settop(L, errFunc - 1);
			}
        }
        
        /// <summary>
        /// Void three-argument form with the bool pushed as a Lua boolean.
        /// </summary>
        public void __Gen_Delegate_Imp382(System.Object P_0, bool P_1, System.Nullable<System.Boolean> P_2)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				LuaAPI.lua_pushboolean(L, P_1);
				translator.PushAny(L, P_2);
				
				PCall(L, 3, 0, errFunc);
				LuaAPI.lua_settop(L, errFunc - 1);
			}
        }
        
        /// <summary>
        /// Void form pushing the Vector2 through its dedicated unboxed push.
        /// </summary>
        public void __Gen_Delegate_Imp383(System.Object P_0, UnityEngine.Vector2 P_1, System.Nullable<System.Boolean> P_2)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				translator.PushUnityEngineVector2(L, P_1);
				translator.PushAny(L, P_2);
				
				PCall(L, 3, 0, errFunc);
				LuaAPI.lua_settop(L, errFunc - 1);
			}
        }
        
        /// <summary>
        /// Void form pushing the Vector3 through its dedicated unboxed push.
        /// </summary>
        public void __Gen_Delegate_Imp384(System.Object P_0, UnityEngine.Vector3 P_1, System.Nullable<System.Boolean> P_2)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				translator.PushUnityEngineVector3(L, P_1);
				translator.PushAny(L, P_2);
				
				PCall(L, 3, 0, errFunc);
				LuaAPI.lua_settop(L, errFunc - 1);
			}
        }
        
        /// <summary>
        /// Void form pushing the Color through its dedicated unboxed push.
        /// </summary>
        public void __Gen_Delegate_Imp385(System.Object P_0, UnityEngine.Color P_1, System.Nullable<System.Boolean> P_2)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				translator.PushUnityEngineColor(L, P_1);
				translator.PushAny(L, P_2);
				
				PCall(L, 3, 0, errFunc);
				LuaAPI.lua_settop(L, errFunc - 1);
			}
        }
        
        /// <summary>
        /// The enum result is read through the typed Get overload into an out variable, mirroring
        /// how enum arguments use typed Push.
        /// </summary>
        public GameFramework.UI.Dialogs.Components.DialogInstance.DialogResultType __Gen_Delegate_Imp386(System.Object P_0)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				
				PCall(L, 1, 1, errFunc);
				
                GameFramework.UI.Dialogs.Components.DialogInstance.DialogResultType __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
        }
        
        /// <summary>
        /// Object plus enum, no result; the enum uses typed Push.
        /// </summary>
        public void __Gen_Delegate_Imp387(System.Object P_0, GameFramework.UI.Dialogs.Components.DialogInstance.DialogResultType P_1)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				translator.Push(L, P_1);
				
				
				PCall(L, 2, 0, errFunc);
				LuaAPI.lua_settop(L, errFunc - 1);
			}
        }
        
        /// <summary>
        /// Twelve arguments, the largest count here and shared with the next method: nine objects,
        /// a bool pushed as a Lua boolean, an enum through typed Push, and a final object. The 12
        /// passed to PCall has to change with the parameter list.
        /// </summary>
        public void __Gen_Delegate_Imp388(System.Object P_0, System.Object P_1, System.Object P_2, System.Object P_3, System.Object P_4, System.Object P_5, System.Object P_6, System.Object P_7, System.Object P_8, bool P_9, GameFramework.UI.Dialogs.Components.DialogInstance.DialogButtonsType P_10, System.Object P_11)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				translator.PushAny(L, P_1);
				translator.PushAny(L, P_2);
				translator.PushAny(L, P_3);
				translator.PushAny(L, P_4);
				translator.PushAny(L, P_5);
				translator.PushAny(L, P_6);
				translator.PushAny(L, P_7);
				translator.PushAny(L, P_8);
				LuaAPI.lua_pushboolean(L, P_9);
				translator.Push(L, P_10);
				translator.PushAny(L, P_11);
				
				// With entry top t, the handler is at t+1, the function at t+2 and P_11 at t+14,
				// twelve slots above the function, so the count 12 locates it.
				PCall(L, 12, 0, errFunc);
				LuaAPI.lua_settop(L, errFunc - 1);
			}
        }
        
        /// <summary>
        /// Twelve arguments, eleven objects and a trailing enum, with one result fetched with
        /// GetObject and cast to the dialog instance type.
        /// </summary>
        public GameFramework.UI.Dialogs.Components.DialogInstance __Gen_Delegate_Imp389(System.Object P_0, System.Object P_1, System.Object P_2, System.Object P_3, System.Object P_4, System.Object P_5, System.Object P_6, System.Object P_7, System.Object P_8, System.Object P_9, System.Object P_10, GameFramework.UI.Dialogs.Components.DialogInstance.DialogButtonsType P_11)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				translator.PushAny(L, P_1);
				translator.PushAny(L, P_2);
				translator.PushAny(L, P_3);
				translator.PushAny(L, P_4);
				translator.PushAny(L, P_5);
				translator.PushAny(L, P_6);
				translator.PushAny(L, P_7);
				translator.PushAny(L, P_8);
				translator.PushAny(L, P_9);
				translator.PushAny(L, P_10);
				translator.Push(L, P_11);
				
				PCall(L, 12, 1, errFunc);
				GameFramework.UI.Dialogs.Components.DialogInstance __gen_ret = (GameFramework.UI.Dialogs.Components.DialogInstance)translator.GetObject(L, errFunc + 1, typeof(GameFramework.UI.Dialogs.Components.DialogInstance));
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
        }
        
        /// <summary>
        /// Seven object arguments and one result, fetched with GetObject and cast to the dialog
        /// instance type.
        /// </summary>
        public GameFramework.UI.Dialogs.Components.DialogInstance __Gen_Delegate_Imp390(System.Object P_0, System.Object P_1, System.Object P_2, System.Object P_3, System.Object P_4, System.Object P_5, System.Object P_6)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				translator.PushAny(L, P_1);
				translator.PushAny(L, P_2);
				translator.PushAny(L, P_3);
				translator.PushAny(L, P_4);
				translator.PushAny(L, P_5);
				translator.PushAny(L, P_6);
				
				PCall(L, 7, 1, errFunc);
				GameFramework.UI.Dialogs.Components.DialogInstance __gen_ret = (GameFramework.UI.Dialogs.Components.DialogInstance)translator.GetObject(L, errFunc + 1, typeof(GameFramework.UI.Dialogs.Components.DialogInstance));
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
        }
        
        /// <summary>
        /// Eleven arguments, ten objects and a trailing enum, with one result fetched with
        /// GetObject and cast to the dialog instance type.
        /// </summary>
        public GameFramework.UI.Dialogs.Components.DialogInstance __Gen_Delegate_Imp391(System.Object P_0, System.Object P_1, System.Object P_2, System.Object P_3, System.Object P_4, System.Object P_5, System.Object P_6, System.Object P_7, System.Object P_8, System.Object P_9, GameFramework.UI.Dialogs.Components.DialogInstance.DialogButtonsType P_10)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				translator.PushAny(L, P_1);
				translator.PushAny(L, P_2);
				translator.PushAny(L, P_3);
				translator.PushAny(L, P_4);
				translator.PushAny(L, P_5);
				translator.PushAny(L, P_6);
				translator.PushAny(L, P_7);
				translator.PushAny(L, P_8);
				translator.PushAny(L, P_9);
				translator.Push(L, P_10);
				
				PCall(L, 11, 1, errFunc);
				GameFramework.UI.Dialogs.Components.DialogInstance __gen_ret = (GameFramework.UI.Dialogs.Components.DialogInstance)translator.GetObject(L, errFunc + 1, typeof(GameFramework.UI.Dialogs.Components.DialogInstance));
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
        }
        
        /// <summary>
        /// Two object arguments and one result, fetched with GetObject and cast to the dialog
        /// instance type.
        /// </summary>
        public GameFramework.UI.Dialogs.Components.DialogInstance __Gen_Delegate_Imp392(System.Object P_0, System.Object P_1)
        {
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
				var translator = luaEnv.translator;
				translator.PushAny(L, P_0);
				translator.PushAny(L, P_1);
				
				PCall(L, 2, 1, errFunc);
				GameFramework.UI.Dialogs.Components.DialogInstance __gen_ret = (GameFramework.UI.Dialogs.Components.DialogInstance)translator.GetObject(L, errFunc + 1, typeof(GameFramework.UI.Dialogs.Components.DialogInstance));
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
        }
        
	}
}
