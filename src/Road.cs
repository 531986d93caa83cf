/*
 * Links road segments into a graph: each Road keeps a serialized list of roads that may follow it
 * and returns the next one either at random or by index. The add methods keep the list free of
 * duplicates. The bulk add also skips roads whose canLoad is false, while the single add does not
 * check canLoad.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 背景图控制类
/// 1.添加连接信息清除连接信息
/// 2.获取预下一背景图
/// </summary>
public class Road : MonoBehaviour
{
    /// <summary>
    /// 连接的道路列表
    /// </summary>
    [SerializeField]
    private List<Road> _connectRoads = new List<Road>();

    /// <summary>
    /// 终点位置
    /// </summary>
    public Transform endPoint;

    public bool canLoad = true;

    /// <summary>
    /// 返回连接列表
    /// </summary>
    public List<Road> connectRoads
    {
        get { return _connectRoads; }
    }

    /// <summary>
    /// 获取随机下一个存在连接的背景图
    /// </summary>
    /// <returns>返回下一个背景</returns>
    public Road GetRandomConnectRoad()
    {
        // Integer Random.Range excludes the upper bound, so every index can be picked; on an empty
        // list, index 0 is out of range and the list throws.
        return _connectRoads[UnityEngine.Random.Range(0, _connectRoads.Count)];
    }

    public Road GetConnectRoad(int index)
    {
        // An index at or past the count returns null instead of throwing.
        if (index < _connectRoads.Count)
        {
            return _connectRoads[index];
        }
        return null;
    }

    /// <summary>
    /// 添加背景图的连接列表信息
    /// </summary>
    /// <param name="road">连接的背景图</param>
    public void AddConnectRoad(Road road)
    {
        if (!_connectRoads.Contains(road))
        {
            _connectRoads.Add(road);
        }
        else
        {
            Debug.Log("队列中已经包含了这个对象!");
        }
    }

    /// <summary>
    /// 添加多给背景图的连接列表信息
    /// </summary>
    /// <param name="roads">连接图列表</param>
    public void AddRangeConnectRoads(List<Road> roads)
    {
        for (int i = 0; i < roads.Count; i++)
        {
            // Roads with canLoad false are left out of bulk adds.
            if (roads[i].canLoad && !_connectRoads.Contains(roads[i]))
            {
                _connectRoads.Add(roads[i]);
            }
        }
    }

    /// <summary>
    /// 移除一个并道连接信息
    /// </summary>
    /// <param name="road">并道图</param>
    public void RemoveConnectRoad(Road road)
    {
        _connectRoads.Remove(road);
    }

    /// <summary>
    /// 清除背景图的连接列表信息
    /// </summary>
    public void ClearConnectRoads()
    {
        _connectRoads.Clear();
    }
}
