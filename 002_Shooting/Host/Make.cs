// What the scene and prefab files of the Unity project would hold, built in code: small helpers
// for the builders in Scenes.cs.
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    public static class Make
    {
        static readonly List<GameObject> pending = new List<GameObject>();
        static Texture2D blank;

        /// <summary>
        /// A scene object, built inactive so that its fields are set before Awake; Finish activates
        /// the roots in the order they were made, as a scene load does.
        /// </summary>
        public static GameObject Root(string name, bool rect = false)
        {
            GameObject g = rect ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
            g.SetActive(false);
            pending.Add(g);
            return g;
        }

        public static void Finish()
        {
            List<GameObject> roots = new List<GameObject>(pending);
            pending.Clear();
            foreach (GameObject g in roots)
                g.SetActive(true);
        }

        /// <summary> A prefab template: never in the scene, copied by Instantiate. </summary>
        public static GameObject Prefab(string name, bool rect = false)
        {
            return Engine.MakePrefab(rect ? new GameObject(name, typeof(RectTransform)) : new GameObject(name));
        }

        public static GameObject Child(this GameObject parent, string name, bool rect = false)
        {
            GameObject g = rect ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
            g.transform.SetParent(parent.transform, false);
            return g;
        }

        public static T Add<T>(this GameObject g, Action<T> init = null) where T : Component
        {
            T c = g.AddComponent<T>();
            init?.Invoke(c);
            return c;
        }

        public static GameObject At(this GameObject g, float x, float y)
        {
            g.transform.localPosition = new Vector3(x, y, 0);
            return g;
        }

        /// <summary> A blank placeholder sprite under the given name (the art is not in the repository). </summary>
        public static Sprite Sprite(string name)
        {
            if (blank == null)
                blank = new Texture2D(16, 16);
            Sprite s = UnityEngine.Sprite.Create(blank, new Rect(0, 0, 16, 16), new Vector2(0.5f, 0.5f));
            s.name = name;
            return s;
        }

        public static SpriteRenderer Picture(this GameObject g, string sprite)
        {
            return g.Add<SpriteRenderer>(r => r.sprite = Sprite(sprite));
        }

        public static TextMeshProUGUI Label(this GameObject parent, string text)
        {
            return parent.Child("Text", true).Add<TextMeshProUGUI>(t => t.text = text);
        }

        /// <summary> A menu item: a Button that calls onClick, with the parts BaseMenu expects on every item. </summary>
        public static GameObject Item(this GameObject parent, string name, string text, UnityAction onClick = null)
        {
            GameObject item = parent.Child(name, true);
            Button button = item.Add<Button>();
            if (onClick != null)
                button.onClick.AddListener(onClick);
            item.Add<Shooting.Menu.MenuSoundPlay>();
            item.Add<Shooting.Menu.MoveToPoint>();
            if (text != null)
                item.Label(text);
            return item;
        }

        /// <summary> An EventTrigger entry, the way the prefabs hook selection to the menus. </summary>
        public static void OnSelect(this GameObject g, Action action)
        {
            EventTrigger trigger = g.GetComponent<EventTrigger>() ?? g.Add<EventTrigger>();
            EventTrigger.Entry entry = new EventTrigger.Entry { eventID = EventTriggerType.Select };
            entry.callback.AddListener(data => action());
            trigger.triggers.Add(entry);
        }
    }
}
