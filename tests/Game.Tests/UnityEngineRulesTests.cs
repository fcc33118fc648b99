// Rules of the UnityEngine stand-in that the game code rests on and that a slip would break silently.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class UnityEngineRulesTests
{
    class Probe : MonoBehaviour
    {
        public readonly List<string> log = new List<string>();
        void Awake() { log.Add("Awake"); }
        void OnEnable() { log.Add("OnEnable"); }
        void Start() { log.Add("Start"); StartCoroutine(Outer()); }
        void Update() { log.Add("Update"); }
        void OnDisable() { log.Add("OnDisable"); }
        void OnDestroy() { log.Add("OnDestroy"); }

        IEnumerator Outer()
        {
            log.Add("outer begin");
            yield return StartCoroutine(Inner());
            log.Add("outer after inner");
        }

        IEnumerator Inner()
        {
            log.Add("inner 1");
            yield return null;
            log.Add("inner 2");
            yield return 0;
            log.Add("inner 3");
        }
    }

    static void AssertNear(Vector3 expected, Vector3 actual)
    {
        Assert.True((expected - actual).magnitude < 1e-4f, $"expected {expected.x},{expected.y},{expected.z} got {actual.x},{actual.y},{actual.z}");
    }

    [Fact]
    public void DestroyedObjectEqualsNullAfterTheEndOfTheFrame()
    {
        var go = new GameObject("doomed-" + System.Guid.NewGuid());
        var probe = go.AddComponent<Probe>();
        Object.Destroy(go);

        Assert.True(go != null);                  // deferred: still alive during this frame
        PlayerLoop.Step(0.02f);

        Assert.True(go == null);
        Assert.False(go);
        Assert.True(probe == null);
        Assert.False(ReferenceEquals(go, null));  // the reference itself is kept
        Assert.Null(GameObject.Find(go.name));
        Assert.Equal(new[] { "OnDisable", "OnDestroy" }, probe.log.GetRange(probe.log.Count - 2, 2));
    }

    [Fact]
    public void WorldAndLocalStayConsistentUnderRotatedScaledParent()
    {
        var parent = new GameObject("parent").transform;
        parent.position = new Vector3(1, 2, 3);
        parent.rotation = Quaternion.Euler(0, 90, 0);
        parent.localScale = new Vector3(2, 2, 2);
        var child = new GameObject("child").transform;
        child.parent = parent;
        child.localPosition = new Vector3(1, 0, 0);
        child.localRotation = Quaternion.identity;   // parenting kept the world pose; now take the parent's
        child.localScale = Vector3.one;

        // 90 degrees about y turns +x into -z; the parent's scale doubles the offset
        AssertNear(new Vector3(1, 2, 1), child.position);
        AssertNear(new Vector3(0, 0, -1), child.right);

        child.position = new Vector3(5, 5, 5);
        AssertNear(new Vector3(5, 5, 5), parent.TransformPoint(child.localPosition));
        AssertNear(new Vector3(-1, 1.5f, 2), child.localPosition);

        child.parent = null;                      // re-parenting keeps the world pose
        AssertNear(new Vector3(5, 5, 5), child.position);
        AssertNear(new Vector3(0, 0, -1), child.right);
        AssertNear(new Vector3(2, 2, 2), child.localScale);
        Object.DestroyImmediate(parent.gameObject);
        Object.DestroyImmediate(child.gameObject);
    }

    [Fact]
    public void StartRunsBeforeUpdateAndCoroutinesResumeOnLaterFrames()
    {
        var go = new GameObject("probe");
        var probe = go.AddComponent<Probe>();

        PlayerLoop.Step(0.02f);
        PlayerLoop.Step(0.02f);
        PlayerLoop.Step(0.02f);
        PlayerLoop.Step(0.02f);
        Object.DestroyImmediate(go);

        Assert.Equal(new[]
        {
            "Awake", "OnEnable",
            "Start", "outer begin", "inner 1", "Update",  // frame 1
            "Update", "inner 2",                           // frame 2
            "Update", "inner 3", "outer after inner",      // frame 3: the outer one waited for the nested one
            "Update",                                      // frame 4
            "OnDisable", "OnDestroy",
        }, probe.log);
    }
}
