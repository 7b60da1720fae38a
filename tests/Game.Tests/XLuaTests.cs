/*
 * Tests the xLua integration: the generated translator and delegate bridges installed by
 * XLuaEnvStarter, and Lua functions cast to listed delegate types. It also covers generated wraps
 * reached from Lua, Lua tables used as enumerators, and common module loading and quitting through
 * GameCommonManager. Finally, it checks that LuaBehaviour forwards Unity messages and feeds the
 * debug drawers. Each test starts from the reset world with both creation delegates cleared and a
 * new starter added.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using XLua;
using XLua.CSObjectWrap;
using Xunit;

namespace Game.Tests
{
    public class XLuaTests : World
    {
        readonly XLuaEnvStarter m_Starter;

        public XLuaTests()
        {
            // Application.dataPath points at an Assets folder beside the test binaries.
            Application.dataPath = Path.Combine(AppContext.BaseDirectory, "Assets");
            // Both creation delegates are cleared so the ones checked below come from the starter
            // added next.
            LuaEnv.CreateObjectTranslatorDelegate = null;
            LuaEnv.CreateDelegateBridgeDelegate = null;
            m_Starter = new GameObject("xlua").AddComponent<XLuaEnvStarter>();
        }

        [Fact]
        public void StarterInstallsGeneratedTranslatorAndBridges()
        {
            using (var env = new LuaEnv())
            {
                Assert.IsType<ObjectTranslatorExtensions>(env.translator);
                env.DoString("f = function() return true end");
                // A Lua function read as Func<bool> has the generated bridge as its Target.
                Assert.IsType<DelegateBridgeExtensions>(env.Global.Get<Func<bool>>("f").Target);
                Assert.IsType<LuaTable>(env.DoString("return CS.UnityEngine.UI.PageView")[0]);
            }
            Host.Step();
            // After one frame the starter's object is gone; the null comparison uses Unity's
            // destroyed-object equality.
            Assert.True(m_Starter.gameObject == null);
        }

        [Fact]
        public void LuaFunctionsBecomeListedDelegates()
        {
            using (var env = new LuaEnv())
            {
                env.DoString("calls = {} yes = function() return true end get = function() return 2.5 end add = function(a, b) calls[#calls + 1] = a calls[#calls + 1] = b end");
                Assert.True(env.Global.Get<Func<bool>>("yes")());
                Assert.Equal(2.5f, env.Global.Get<DG.Tweening.Core.DOGetter<float>>("get")());
                env.Global.Get<Action<int, int>>("add")(3, 4);
                Assert.Equal("3,4", env.DoString("return table.concat(calls, ',')")[0]);
                // Func<int, int> is not a listed type, so the cast throws with a message naming
                // CSharpCallLua.
                Assert.StartsWith("This type must add to CSharpCallLua: ", Assert.Throws<InvalidCastException>(() => env.Global.Get<Func<int, int>>("yes")).Message);
            }
        }

        static LuaFunction Func(LuaEnv env, string body)
        {
            // Wraps body in a vararg function so callers read arguments with local x = ..., and
            // returns that function.
            return (LuaFunction)env.DoString("return function(...) " + body + " end")[0];
        }

        [Fact]
        public void WrapsServeLua()
        {
            var sceneObject = new GameObject("scene");
            // The scene stays inactive until reflection has filled every SpriteRenderer and
            // DynamicAsset field and BackBtn, so it starts with them set.
            sceneObject.SetActive(false);
            var scene = sceneObject.AddComponent<P003Scene>();
            foreach (var field in typeof(P003Scene).GetFields())
                if (field.FieldType == typeof(SpriteRenderer) || field.FieldType == typeof(DynamicAsset)) field.SetValue(scene, new GameObject(field.Name).AddComponent(field.FieldType));
            scene.BackBtn = new GameObject("back").AddComponent<Button>();
            sceneObject.SetActive(true);
            var view = new GameObject("pages").AddComponent<PageView>();
            for (int i = 0; i < 3; i++) new GameObject("page" + i).transform.SetParent(view.transform);
            Host.Step();
            Assert.False(Logged(LogType.Exception, ""));
            using (var env = new LuaEnv())
            {
                // Pref 3|P003:Lamp gives StarLevel 3, which becomes 4 when one is added and saved,
                // and the part after the bar is the ConfigKey; parsing x fails, so pcall returns
                // false and the FormatException text.
                object[] deco = env.DoString("local d = CS.DecorationData() d:GetDataFromPref('3|P003:Lamp') d.StarLevel = d.StarLevel + 1 d:SaveDataTemporarily() " +
                    "return d.Pref, d.ConfigKey, pcall(d.GetDataFromPref, d, 'x')");
                Assert.Equal(new object[] { "4|P003:Lamp", "P003:Lamp", false }, deco[..3]);
                Assert.StartsWith("c# exception:System.FormatException", (string)deco[3]);

                object[] sc = Func(env, "local s = ... local b = s.BackBtn s.LeftBtn = b s.Sprite = s.Dress return b, s.LeftBtn == b").Call(scene);
                Assert.Equal(new object[] { scene.BackBtn, true }, sc);
                Assert.Same(scene.Dress, scene.Sprite);

                // GotoPage(2) then PrevPage gives pages 2 and 1 of 3; Lua integers come back as
                // long.
                object[] pages = Func(env, "local pv = ... pv:GotoPage(2, false) local a = pv.currentPage pv:PrevPage() return a, pv.currentPage, pv:HasNextPage(), pv.totalPage").Call(view);
                Assert.Equal(new object[] { 2L, 1L, true, 3L }, pages);

                // Show returns the main script, and CollectReward(1, 50) runs the Lua callback,
                // which sets got to 1x50.
                var main = (TORVILOR.MODULE.DailyBonus.DailyBonusMainScript)env.DoString("return CS.DailyBonusManager.Show({}, {}, {}, '50', nil, function(day, coins) got = day .. 'x' .. coins end)")[0];
                Host.Step();
                main.CollectReward(1, 50);
                Assert.Equal("1x50", env.Global.Get<string>("got"));

                // __CastFrom accepts a number or a member name: 0 maps to eRear, and an unknown
                // name fails with the message checked below.
                object[] cam = env.DoString("local T = CS.CamDeviceController.E_CamDeviceType return T.eFrontFacing, T.__CastFrom(0), T.__CastFrom('eTypeCount'), pcall(T.__CastFrom, 'side')");
                Assert.Equal(new object[] { CamDeviceController.E_CamDeviceType.eFrontFacing, CamDeviceController.E_CamDeviceType.eRear, CamDeviceController.E_CamDeviceType.eTypeCount, false, "invalid string for CamDeviceController.E_CamDeviceType!" }, cam);
            }
        }

        class Runner : MonoBehaviour { }

        [Fact]
        public void LuaTableDrivesCoroutineAsEnumerator()
        {
            using (var env = new LuaEnv())
            {
                // MoveNext returns true on calls 1 to 3; the fourth call sets steps to 4 and
                // returns false, which ends the coroutine, so six frames leave steps and Current
                // at 4.
                env.DoString("steps = 0 it = { MoveNext = function(self) steps = steps + 1 self.Current = steps return steps <= 3 end }");
                var routine = env.Global.Get<IEnumerator>("it");
                new GameObject("runner").AddComponent<Runner>().StartCoroutine(routine);
                for (int i = 0; i < 6; i++) Host.Step();
                Assert.Equal((4, 4L), (env.Global.Get<int>("steps"), routine.Current));
            }
        }

        [Fact]
        public void CommonManagerRequiresModulesOnceAndQuitsTheGame()
        {
            var common = MonoSingleton<GameCommonManager>.Instance;
            var lua = MonoSingleton<XLuaManager>.Instance;
            common.InitGlobalCommon();
            common.InitConfigCodeCommon();
            common.InitHelperCommon();
            common.InitPageCommon();
            // The loaded PageCommonRequire table is kept in a global to check that the second
            // InitPageCommon reuses it.
            lua.SafeDoString("first = package.loaded['Assets/MainApp/GameCommonLuaScripts/PageCommonRequire']");
            common.InitPageCommon();
            Assert.Equal(new object[] { true, 4L }, lua.luaEnv.DoString("local n = 0 for k in pairs(package.loaded) do if k:find('CommonRequire') then n = n + 1 end end " +
                "return first == package.loaded['Assets/MainApp/GameCommonLuaScripts/PageCommonRequire'], n"));

            // SafeDoString logs an xLua exception error instead of throwing.
            lua.SafeDoString("this is not lua");
            Assert.True(Logged(LogType.Error, "xLua exception"));

            var subGame = new GameObject("_LBLibrarySubGameUnity_");
            // Quitting destroys the sub-game object after a frame and loads the main scene, after
            // which the global first is nil.
            common.QuitGame();
            Host.Step();
            Assert.True(subGame == null);
            Assert.True(StepUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "MainApp_MainScene"));
            Assert.Null(lua.luaEnv.DoString("return first")[0]);
        }

        [Fact]
        public void LuaBehaviourRunsTheMessagesItsScriptDefines()
        {
            var go = new GameObject("lua");
            go.SetActive(false);
            // A trigger collider at the origin overlaps the wall until the wall moves to x = 5.
            go.AddComponent<BoxCollider2D>().isTrigger = true;
            var wall = new GameObject("wall", typeof(BoxCollider2D));
            var behaviour = go.AddComponent<LuaBehaviour>();
            behaviour.luaScript = new TextAsset("local M = { log = {} } local function add(self, s) self.log[#self.log + 1] = s end " +
                "function M:Awake() add(self, 'awake') end function M:Start() add(self, 'start') end function M:Update() add(self, 'update') end " +
                "function M:OnTriggerEnter2D(c) add(self, 'enter ' .. tostring(c):match('^%w+')) end function M:OnTriggerExit2D(c) add(self, 'exit') end " +
                "function M:OnApplicationPause(p) add(self, 'pause ' .. tostring(p)) end function M:OnDestroy() add(self, 'destroy') end return M") { name = "Behaviour" };
            // A script that defines none of the messages must run without logging an exception.
            var silent = new GameObject("silent").AddComponent<LuaBehaviour>();
            silent.luaScript = new TextAsset("return {}") { name = "Silent" };
            go.SetActive(true);
            for (int i = 0; i < 3; i++) Host.Step();
            wall.transform.position = new Vector3(5, 0, 0);
            Host.Step();
            Host.Pause(true);
            LuaTable table = behaviour.GetTable();
            UnityEngine.Object.DestroyImmediate(go);
            UnityEngine.Object.DestroyImmediate(silent.gameObject);
            // Trigger enter comes before the first Update and exit before the fourth, then pause
            // and destroy follow; the table was fetched before destroy so its log stays readable.
            Assert.Equal("awake,start,enter wall,update,update,update,exit,update,pause true,destroy",
                Func(MonoSingleton<XLuaManager>.Instance.luaEnv, "return table.concat((...).log, ',')").Call(table)[0]);
            Assert.False(Logged(LogType.Exception, ""));
        }

        [Fact]
        public void DebugDrawsReadLuaGridAndPath()
        {
            var go = new GameObject("map");
            go.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
            var map = go.AddComponent<LuaBehaviour>();
            map.luaScript = new TextAsset("local M = { gridRowCount = 2 } function M:RefreshData() self.data = { { 0, 1 }, { 1, 0 } } end function M:GetData() return self.data end return M") { name = "Map.lua" };
            var path = go.AddComponent<LuaBehaviour>();
            path.luaScript = new TextAsset("return { m_Path = {} }") { name = "FindPath" };
            var mapDraw = go.AddComponent<MapDebugDraw>();
            var pathDraw = go.AddComponent<PathDebugDraw>();

            Host.CallMessage(mapDraw, "OnDrawGizmosSelected");
            // The 2 by 2 collider with two rows and data {{0,1},{1,0}} yields 16 draws, 8 of them
            // yellow.
            Assert.Equal(16, Gizmos.Drawn.Count);
            Assert.Equal(8, Gizmos.Drawn.FindAll(d => d.EndsWith(Color.yellow.ToString())).Count);
            Assert.Contains("Line (-1.0, 0.0, 0.0) (-1.0, 1.0, 0.0) " + Color.yellow, Gizmos.Drawn);

            Gizmos.Drawn.Clear();
            // Three path points give two green lines, one for each consecutive pair.
            Func(MonoSingleton<XLuaManager>.Instance.luaEnv, "local t = ... t.m_Path = { { x = 0, y = 0 }, { x = 1, y = 0 }, { x = 1, y = 2 } }").Call(path.GetTable());
            Host.CallMessage(pathDraw, "OnDrawGizmosSelected");
            Assert.Equal(new[] { "Line (0.0, 0.0, 0.0) (1.0, 0.0, 0.0) " + Color.green, "Line (1.0, 0.0, 0.0) (1.0, 2.0, 0.0) " + Color.green }, Gizmos.Drawn);
        }
    }
}
