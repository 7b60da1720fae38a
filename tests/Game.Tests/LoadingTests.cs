/*
 * Checks Loading.LoadScene. The load runs from a temporary scene, and progress holds at 0.9 while
 * the wait object blocks activation. Once released, progress reaches 1, onCompleted runs once, the
 * target scene becomes active, and the old scene's objects are destroyed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class LoadingTests : World
    {
        [Fact]
        public void LoadSceneHoldsActivationUntilTheWaitObjectFinishes()
        {
            GameObject old = new GameObject("old scene's object");
            bool release = false;
            float highest = 0;
            int completed = 0;
            WaitForLoading wait = Loading.LoadScene("Shop", new WaitUntil(() => release));
            wait.onProgress = w => highest = Mathf.Max(highest, w.progress);
            wait.onCompleted = w => completed++;
            // The call switches at once to a temporary scene whose name starts with
            // [LoadingTemporary, and LoadingManager.Instance is available from then on.
            Assert.True(wait.isLoading);
            LoadingManager manager = LoadingManager.Instance;
            Assert.StartsWith("[LoadingTemporary", SceneManager.GetActiveScene().name);

            Host.Run(0.5f);
            Assert.True(wait.isLoading);
            Assert.Equal(0.9f, highest, 4);
            Assert.Equal(0.9f, wait.progress, 4);

            release = true;
            Assert.True(StepUntil(() => !wait.isLoading));
            Assert.Equal(1f, wait.progress);
            Assert.Equal(1, completed);
            Assert.Equal("Shop", SceneManager.GetActiveScene().name);
            Host.Step();
            Assert.True(old == null);
            // The manager outlives the scene change.
            Assert.True(manager != null);

            // Later loads go through the same manager; null as the wait object waits one frame.
            WaitForLoading next = Loading.LoadScene("Street");
            Assert.Same(manager, LoadingManager.Instance);
            Assert.True(StepUntil(() => !next.isLoading));
            Assert.Equal("Street", SceneManager.GetActiveScene().name);
        }
    }
}
