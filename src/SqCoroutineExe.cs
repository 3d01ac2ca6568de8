/*
 * Runs work on one persistent GameObject. It hosts coroutines for objects that are not
 * MonoBehaviours or may be destroyed, destroys queued objects at one per frame, and runs queued
 * commands in LateUpdate. Execute and Stop need Load to have run first. The locks let other
 * threads add objects and commands, while Update and LateUpdate handle them on Unity's main
 * thread.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class SqCoroutineExe : MonoBehaviour
{
    public interface IQueueCmd
    {
        void Execute();
    }

    private static SqCoroutineExe instance_ = null;
    private static readonly Queue<IQueueCmd> queue_ = new Queue<IQueueCmd>(10);
    private static readonly Queue<IQueueCmd> queueOneByOne_ = new Queue<IQueueCmd>(10);
    private static List<UnityEngine.Object> unusedObjectList_ = new List<UnityEngine.Object>(128);

    public static void Load()
    {

        // AddComponent runs Awake at once, which sets instance_. DontDestroyOnLoad keeps the
        // runner across scene loads, and the check prevents a second one.
        if (!instance_)
        {
            GameObject obj = new GameObject("SQCoroutineEngine");
            obj.AddComponent<SqCoroutineExe>();
            DontDestroyOnLoad(obj);
        }
    }

    public static Coroutine Execute(IEnumerator routine)
    {
        return instance_.StartCoroutine(routine);
    }

    /// <summary>
    /// StopCoroutine with an IEnumerator needs the very enumerator passed to Execute, which is why
    /// callers keep it.
    /// </summary>
    public static void Stop(IEnumerator routine)
    {
        instance_.StopCoroutine(routine);
    }

    public static void Stop(string funcName)
    {
        instance_.StopCoroutine(funcName);
    }

    void Awake()
    {
        instance_ = this;
    }

    /// <summary>
    /// Defers the Destroy to Update, which takes one object per frame from the end: three queued
    /// objects are gone after three frames, the last one first.
    /// </summary>
    public static void SafeDestroy(UnityEngine.Object obj)
    {
        lock (unusedObjectList_)
        {
            unusedObjectList_.Add(obj);
        }
    }

    /// <summary>
    /// oneByOne commands run one per LateUpdate; all other commands are drained in the next
    /// LateUpdate.
    /// </summary>
    public static void AddQueueCmd(IQueueCmd cmd, bool oneByOne)
    {
        Queue<IQueueCmd> queue = oneByOne ? queueOneByOne_ : queue_;
        lock (queue)
        {
            queue.Enqueue(cmd);
        }
    }

    void Update()
    {
        UnityEngine.Object unusedObj = null;
        lock (unusedObjectList_)
        {
            int lastIndex = unusedObjectList_.Count - 1;
            if (lastIndex >= 0)
            {
                unusedObj = unusedObjectList_[lastIndex];
                unusedObjectList_.RemoveAt(lastIndex);
            }
        }

        // Unity's bool conversion is false for an already destroyed object, so it is skipped.
        if (unusedObj)
        {
            UnityEngine.Object.Destroy(unusedObj);
        }
    }

    void LateUpdate()
    {
        IQueueCmd qcmd = null;
        lock (queueOneByOne_)
        {
            if (queueOneByOne_.Count > 0)
            {
                qcmd = queueOneByOne_.Dequeue();
            }
        }
        if (qcmd != null)
        {
            qcmd.Execute();
        }

        // Commands queued while this loop runs are picked up by it too, so the queue is empty on
        // exit. Execute runs outside the lock so other threads are not held up.
        while (true)
        {
            lock (queue_)
            {
                if (queue_.Count > 0)
                {
                    qcmd = queue_.Dequeue();
                }
                else
                {
                    break;
                }
            }
            qcmd.Execute();
        }
    }
}
