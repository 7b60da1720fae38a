/*
 * Exercises two scene components in a world advanced only by Host.Run and Host.Step. The first
 * component is CloneObject, whose Clone makes a copy under a new parent and tweens it from the
 * source's place to a target. The second is GeneralScrollView with its ScrollPositionController,
 * which binds a list of GeneralCellDto items to a fixed set of cells. Every assertion about a
 * tween or a callback depends on how much simulated time has run since the call. The reflection
 * helper Set fills the private fields that the scroll view and its cell prefab need before they
 * are activated.
 */
using System.Collections.Generic;
using System.Reflection;
using FancyScrollView;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CloneAndScrollTests : World
    {
        [Fact]
        public void CloneMovesToThePlaceAndDestroyCloneTweensItBack()
        {
            GameObject figure = new GameObject("figure");
            figure.transform.position = new Vector3(1, 0, 0);
            GameObject hat = new GameObject("hat");
            hat.transform.SetParent(figure.transform, false);
            hat.SetActive(false);
            new GameObject("tag").transform.SetParent(figure.transform, false);
            // The figure has an inactive child "hat" on the display list and an active child "tag"
            // on the hide list, so the checks on the copy show that both lists flip the active
            // state.
            CloneObject cloner = figure.AddComponent<CloneObject>();
            cloner.displayList.Add("hat");
            cloner.hideList.Add("tag");
            cloner.offset = new Vector3(0, 1, 0);
            cloner.scale = new Vector3(2, 2, 2);
            cloner.angle = new Vector3(0, 0, 90);
            Transform shelf = new GameObject("shelf").transform;
            shelf.position = new Vector3(10, 0, 0);

            int arrived = 0;
            // Clone returns at once with the copy under shelf but still at the figure's world
            // position (1,0,0); target (4,2,0) plus offset (0,1,0) gives the arrival point (4,3,0)
            // checked after the tween.
            GameObject clone = cloner.Clone(shelf, new Vector3(4, 2, 0), () => arrived++);
            Assert.Same(shelf, clone.transform.parent);
            Assert.Equal(new Vector3(1, 0, 0), clone.transform.position);
            Assert.True(clone.transform.Find("hat").gameObject.activeSelf);
            Assert.False(clone.transform.Find("tag").gameObject.activeSelf);
            // 0.3 s of simulated time lets the move, scale and rotation finish and fire the
            // arrival callback exactly once.
            Host.Run(0.3f);
            Assert.Equal(1, arrived);
            Assert.Equal(new Vector3(4, 3, 0), clone.transform.position);
            Assert.Equal(new Vector3(2, 2, 2), clone.transform.localScale);
            Assert.Equal(90f, clone.transform.eulerAngles.z, 2);

            int gone = 0;
            // With true the clone tweens back before it is destroyed, so after 0.1 s it still
            // exists, and by 0.3 s in all the callback has run and the object is gone.
            cloner.DestroyClone(true, () => gone++);
            Host.Run(0.1f);
            // Unity's overloaded == reports a destroyed object as null while the reference itself
            // is not null, which is why these checks compare with == rather than Assert.Null.
            Assert.True(clone != null);
            Host.Run(0.2f);
            Assert.Equal(1, gone);
            Assert.True(clone == null);

            // Destroyed half-way without going back: the move's callback never comes.
            clone = cloner.Clone(shelf, new Vector3(4, 2, 0), () => arrived++);
            Host.Run(0.1f);
            // Destroying without the return tween mid-move still runs the destroy callback (gone
            // becomes 2), but the interrupted move never reports, so arrived stays 1.
            cloner.DestroyClone(false, () => gone++);
            Host.Run(0.3f);
            Assert.Equal(2, gone);
            Assert.Equal(1, arrived);
            Assert.True(clone == null);
        }

        /// <summary>
        /// Walks from the runtime type up through each base type and sets the first instance field
        /// with that name, public or not. DeclaredOnly with the loop is needed because GetField
        /// does not return private fields declared on a base class. If no type declares the field,
        /// nothing happens.
        /// </summary>
        static void Set(object target, string field, object value)
        {
            for (System.Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null) { f.SetValue(target, value); return; }
            }
        }

        [Fact]
        public void ScrollViewBindsItemsAndSelects()
        {
            GameObject cellPrefab = new GameObject("cell");
            Animator animator = cellPrefab.AddComponent<Animator>();
            Set(cellPrefab.AddComponent<GeneralScrollViewCell>(), "animator", animator);
            GameObject go = new GameObject("scroll");
            // The object stays inactive while the components are added and wired, so their
            // activation logic runs only at SetActive(true), after both fields are set.
            go.SetActive(false);
            GeneralScrollView view = go.AddComponent<GeneralScrollView>();
            ScrollPositionController controller = go.AddComponent<ScrollPositionController>();
            Set(view, "scrollPositionController", controller);
            Set(view, "cellBase", cellPrefab);
            go.SetActive(true);

            GeneralScrollViewCell[] cells = go.GetComponentsInChildren<GeneralScrollViewCell>();
            // Activation is expected to build six cells from the prefab as children.
            Assert.Equal(6, cells.Length);
            var changed = new List<object>();
            int refreshes = 0, shown = 0;
            foreach (GeneralScrollViewCell cell in cells)
            {
                cell.onDataChanged = d => changed.Add(d.Message);
                cell.onUpdateContent = d => refreshes++;
                // Each show adds 1 and each hide subtracts 1, so shown counts the cells currently
                // visible.
                cell.onVisibleChanged = v => shown += v ? 1 : -1;
            }
            var data = new List<GeneralCellDto>();
            for (int i = 0; i < 10; i++) data.Add(new GeneralCellDto { Message = i });

            // Position 0 shows items 0..2 (at 0.5, 0.7, 0.9 along the view).
            view.UpdateData(data);
            // UpdateData leaves nothing selected (-1) and hands data only to the three visible
            // items.
            Assert.Equal(-1, view.Context.SelectedIndex);
            Assert.Equal(new object[] { 0, 1, 2 }, changed);
            Assert.Equal(3, shown);
            Host.Step();

            var selections = new List<int>();
            view.Context.OnSelectedIndexChanged = i => selections.Add(i);
            bool done = false;
            // With a duration of 0 the selection and callback happen synchronously. At position 1
            // item 0 sits at 0.5 + 0.2 × (0 − 1) = 0.3, which is the animator's frozen (speed 0)
            // normalized time, and a fourth item comes into view.
            view.UpdateSelection(1, 0, () => done = true);
            Assert.True(done);
            Assert.Equal(new[] { 1 }, selections);
            Assert.Equal(4, shown);
            Assert.Equal(0.3f, cells[0].GetComponent<Animator>().playedNormalizedTime, 4);
            Assert.Equal(0, cells[0].GetComponent<Animator>().speed);

            // With a duration the selection changes once the scroll has ended.
            done = false;
            // With 0.5 s the selection stays at 1 after 0.3 s and changes to 5 only once the
            // scroll ends, within 0.6 s.
            view.UpdateSelection(5, 0.5f, () => done = true);
            Host.Run(0.3f);
            Assert.False(done);
            Assert.Equal(1, view.Context.SelectedIndex);
            Host.Run(0.3f);
            Assert.True(done);
            Assert.Equal(5, view.Context.SelectedIndex);
            // At position 5, cell 0 shows item 3 at 0.5 + 0.2 × (3 − 5) = 0.1.
            Assert.Equal(3, cells[0].Data.Message);
            Assert.Equal(0.1f, cells[0].GetComponent<Animator>().playedNormalizedTime, 3);
            int before = refreshes;

            // A selection the controller reports (a scroll it ends) reaches the context.
            controller.ScrollTo(7, 0);
            Assert.Equal(7, view.Context.SelectedIndex);
            Assert.True(refreshes > before);

            // Cells with no data handler still refresh.
            foreach (GeneralScrollViewCell cell in cells) cell.onDataChanged = null;
            before = refreshes;
            data.Reverse();
            view.UpdateData(data);
            Assert.True(refreshes > before);
        }
    }
}
