/*
 * Runs queued actions spread over frames: each named queue is made on first use, and each Update
 * runs at most one action from every queue. Queues advance side by side while each keeps its own
 * order, and clearing drops pending actions but keeps the queue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace TORVILOR
{
    /// <summary>
    /// 协程管理器，按队列名每帧执行每个队列中的一个动作
    /// </summary>
    public class CoroutineManager : MonoSingleton<CoroutineManager>
    {
        private Dictionary<string, Queue<Action>> queueDic = new Dictionary<string, Queue<Action>>();

        /// <summary>
        /// 把动作加入指定队列，按加入顺序执行
        /// </summary>
        public void QueueAction(string queueName, Action action)
        {
            if (!queueDic.ContainsKey(queueName))
            {
                queueDic.Add(queueName, new Queue<Action>());
            }
            queueDic[queueName].Enqueue(action);
        }

        /// <summary>
        /// 清除指定队列中还未执行的动作
        /// </summary>
        public void ClearQueue(string queueName)
        {
            if (queueDic.ContainsKey(queueName))
            {
                queueDic[queueName].Clear();
            }
        }

        private void Update()
        {
            // The queues are copied to a list first, so an action that queues under a new name
            // does not break this loop; that new queue starts on the next frame.
            foreach (var queue in queueDic.Values.ToList())
            {
                if (queue.Count > 0)
                {
                    queue.Dequeue()();
                }
            }
        }
    }
}
