using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps hidden instances of cars, roads and props to show them again instead of making new ones.
/// </summary>
public class ObjectPool
{
    private static Dictionary<ObjectType, List<GameObject>> pool = new Dictionary<ObjectType, List<GameObject>>();

    public static void Init()
    {
        pool.Clear();
    }

    public static Car AddCar(Car prefab, Vector3 position)
    {
        return AddObject(ObjectType.Car, prefab.gameObject, position).GetComponent<Car>();
    }

    public static void HidCar(Car car)
    {
        HideObject(ObjectType.Car, car.gameObject);
    }

    /// <summary>
    /// Shows a hidden instance of the prefab at the position, or makes one under the prefab's name.
    /// </summary>
    public static GameObject AddObject(ObjectType type, GameObject prefab, Vector3 position)
    {
        if (!pool.ContainsKey(type))
        {
            pool[type] = new List<GameObject>();
        }
        List<GameObject> list = pool[type];
        list.RemoveAll(obj => obj == null);
        GameObject newObj = list.Find(obj => !obj.activeSelf && obj.name == prefab.name);
        if (newObj == null)
        {
            newObj = (GameObject)Object.Instantiate(prefab);
            newObj.name = prefab.name;
            list.Add(newObj);
        }
        newObj.transform.position = position;
        newObj.SetActive(true);
        return newObj;
    }

    public static void HideObject(ObjectType type, GameObject obj)
    {
        obj.SetActive(false);
    }
}
