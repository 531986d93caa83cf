// The host's part of the three scenes that Unity would load: their objects as code, with blank art.
using System;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Built once, on the first visit: prefab roots outlive level loads, so later visits reuse
    /// them.
    /// </summary>
    static Car[] cars;
    static Road[] roads;
    static Props[] props;

    // An object with a T, its empty object, transform and component fields filled by children named after them.
    public static T Make<T>(string name, Transform parent = null) where T : Component
    {
        return (T)Make(typeof(T), name, parent);
    }

    /// <summary>
    /// Public instance fields that are still null after AddComponent get a child named after the
    /// field: an empty object for GameObject fields, and a recursively filled one for component
    /// fields. Fields an initializer set are left alone. While a level is built, Awake waits until
    /// the whole scene exists, so scripts see these fields filled.
    /// </summary>
    static Component Make(Type type, string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        Component c = type == typeof(Transform) ? go.transform : go.AddComponent(type);
        foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
            if (f.GetValue(c) == null && f.FieldType == typeof(GameObject))
                f.SetValue(c, Make(typeof(Transform), f.Name, go.transform).gameObject);
            else if (f.GetValue(c) == null && f.FieldType.IsSubclassOf(typeof(Component)))
                f.SetValue(c, Make(f.FieldType, f.Name, go.transform));
        return c;
    }

    static T Prefab<T>(string name) where T : Component
    {
        T t = Make<T>(name);
        // Prefabs are skipped by FindObjectsOfType, Awake, Update and level unloading.
        t.gameObject.isPrefab = true;
        return t;
    }

    static Car MakeCar(string name, int price, float speed)
    {
        Car car = Prefab<Car>(name);
        car.gameObject.AddComponent<Rigidbody>();
        car.gameObject.AddComponent<Collider>();
        car.price = price;
        // Only the free car starts open. Stats scale with speed, so 40 gives accel 10, shiftSpeed
        // 8 and maxN2O 80.
        car.defulOpen = price == 0;
        car.moveSpeed = speed;
        car.accel = speed / 4;
        car.shiftSpeed = speed / 5;
        car.maxN2O = speed * 2;
        return car;
    }

    static Road MakeRoad(string name, float length)
    {
        Road road = Prefab<Road>(name);
        // The road's end sits length units ahead of it on z.
        road.endPoint.localPosition = new Vector3(0, 0, length);
        // A solid collider, so touch barrier sends OnCollisionEnter.
        Make<Collider>("barrier", road.transform);
        return road;
    }

    public static void Start()
    {
        Make<StartUI>("StartUI");
        Make<HelpUI>("HelpUI");
        TopScoreUI top = Make<TopScoreUI>("TopScoreUI");
        top.playerTops = new UILabel[5];
        for (int i = 0; i < 5; i++) top.playerTops[i] = Make<UILabel>("top" + (i + 1), top.transform);
        Make<StartSceneQuit>("StartSceneQuit");
        Make<UILabel>("title").gameObject.AddComponent<UILabelLanguages>();
        Make<UIMatchAD>("panel");
    }

    public static void Garage()
    {
        if (cars == null)
        {
            cars = new[] { MakeCar("Rookie", 0, 30), MakeCar("Ghost", 300, 45), MakeCar("Racer", 3, 40), MakeCar("Thunder", 2000, 55) };
            // Only Ghost is set hidden.
            cars[1].show = false;
        }
        Make<GarageUI>("GarageUI").carContainer.playerCars = cars;
        Make<TipUI>("TipUI");
        Make<SceneSelectUI>("SceneSelectUI");
    }

    public static void Game()
    {
        if (roads == null)
        {
            roads = new[] { MakeRoad("RoadA", 100), MakeRoad("RoadB", 120) };
            // Each road gets a list of both roads, itself included.
            foreach (Road road in roads) road.AddRangeConnectRoads(new System.Collections.Generic.List<Road>(roads));
            props = new Props[4];
            for (int i = 0; i < 4; i++)
            {
                // One prop per PropsType 0 to 3, named after it; their trigger colliders make
                // touch send OnTriggerEnter.
                props[i] = Prefab<Props>(((PropsType)i).ToString());
                props[i].propsType = (PropsType)i;
                props[i].gameObject.AddComponent<Collider>().isTrigger = true;
            }
        }
        GameManger manger = Make<GameManger>("GameManger");
        manger.roadPrefabs = roads;
        manger.propsPrefabs = props;
        Make<Camera>("Main Camera").gameObject.AddComponent<CarInteriorView>();
        EnvironmentSetting environment = Make<EnvironmentSetting>("EnvironmentSetting");
        // The labels show in the printout which of day and night Awake left active.
        environment.day.AddComponent<UILabel>().text = "day";
        environment.night.AddComponent<UILabel>().text = "night";
        Make<GameUI>("GameUI");
        Make<GamePuashUI>("GamePuashUI");
        Make<UILabel>("scoreTitle", Make<GameOverUI>("GameOverUI").transform).gameObject.AddComponent<UILabelLanguages>();
        Make<WaitUI>("WaitUI");
    }
}
