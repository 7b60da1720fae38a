using System;
using System.Collections;
using UnityEngine;
using XLua;
using XLua.CSObjectWrap;
using Xunit;
using LuaAPI = XLua.LuaDLL.Lua;

namespace Game.Tests
{
    public class XLuaTests : World
    {
        public class Box { public int Size; public string Label; public void Fail() { throw new InvalidOperationException("boom"); } }

        /// <summary>A test-side wrap in the generated wraps' shape.</summary>
        static void RegisterBox(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Utils.BeginObjectRegister(typeof(Box), L, translator, 0, 1, 2, 1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Fail", l => { try { ((Box)translator.FastGetCSObj(l, 1)).Fail(); return 0; } catch (Exception e) { return LuaAPI.luaL_error(l, "c# exception:" + e); } });
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Size", l => { LuaAPI.xlua_pushinteger(l, ((Box)translator.FastGetCSObj(l, 1)).Size); return 1; });
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Label", l => { LuaAPI.lua_pushstring(l, ((Box)translator.FastGetCSObj(l, 1)).Label); return 1; });
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Size", l => { ((Box)translator.FastGetCSObj(l, 1)).Size = LuaAPI.xlua_tointeger(l, 2); return 0; });
            Utils.EndObjectRegister(typeof(Box), L, translator, null, null, null, null, null);
            Utils.BeginClassRegister(typeof(Box), L, l => { if (LuaAPI.lua_gettop(l) != 1) return LuaAPI.luaL_error(l, "invalid arguments"); translator.Push(l, new Box { Label = "new" }); return 1; }, 2, 0, 0);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Seven", 7);
            Utils.EndClassRegister(typeof(Box), L, translator);
        }

        [Fact]
        public void RegisteredTypeIsReachedFromLua()
        {
            using (var env = new LuaEnv())
            {
                env.translator.DelayWrapLoader(typeof(Box), RegisterBox);
                object[] r = env.DoString("local B = CS.Game.Tests.XLuaTests.Box local b = B() b.Size = B.Seven + 1 return b, b.Size, b.Label, select(2, pcall(B, 1)), pcall(b.Fail, b)");
                Assert.Equal(8, ((Box)r[0]).Size);
                Assert.Equal(new object[] { 8L, "new", "invalid arguments", false }, r[1..5]);
                Assert.Contains("c# exception:System.InvalidOperationException: boom", (string)r[5]);
                env.Global.Get("tbl", out LuaTable none);
                Assert.Null(none);
                var f = env.DoString("return function(a, b) return { a + b, n = a .. b } end")[0] as LuaFunction;
                var t = (LuaTable)f.Call(2, 3)[0];
                t.Get(1, out int sum);
                Assert.Equal((5, "23", 1), (sum, t.Get<string>("n"), t.Length));
            }
        }

        class Runner : MonoBehaviour { }

        [Fact]
        public void LuaTableDrivesCoroutineAsEnumerator()
        {
            using (var env = new LuaEnv())
            {
                env.translator.AddInterfaceBridgeCreator(typeof(IEnumerator), SystemCollectionsIEnumeratorBridge.__Create);
                env.DoString("steps = 0 it = { MoveNext = function(self) steps = steps + 1 self.Current = steps return steps <= 3 end }");
                var routine = env.Global.Get<IEnumerator>("it");
                new GameObject("runner").AddComponent<Runner>().StartCoroutine(routine);
                for (int i = 0; i < 6; i++) Host.Step();
                Assert.Equal((4, 4L), (env.Global.Get<int>("steps"), routine.Current));
            }
        }

        [Fact]
        public void PageViewIsDrivenFromLua()
        {
            var view = new GameObject("pages").AddComponent<UnityEngine.UI.PageView>();
            for (int i = 0; i < 3; i++) new GameObject("page" + i).transform.SetParent(view.transform);
            Host.Step();
            using (var env = new LuaEnv())
            {
                env.translator.DelayWrapLoader(typeof(UnityEngine.UI.PageView), UnityEngineUIPageViewWrap.__Register);
                var drive = (LuaFunction)env.DoString("return function(pv) pv:GotoPage(2, false) local a = pv.currentPage pv:PrevPage() return a, pv.currentPage, pv:HasNextPage(), pv.totalPage end")[0];
                Assert.Equal(new object[] { 2L, 1L, true, 3L }, drive.Call(view));
            }
        }
    }
}
