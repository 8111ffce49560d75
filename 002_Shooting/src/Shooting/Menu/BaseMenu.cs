/*
 * Shared base for the menus. A subclass disables its items, assigns Task and calls WaitToStart,
 * and a coroutine runs Task after a frame delay. ParentMenu and ParentButton let a child menu hand
 * focus back to the menu that opened it. LateUpdate keeps keyboard focus inside the menu by
 * restoring the last selected object whenever the selection is lost.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Shooting.Menu
{
    public class BaseMenu : MonoBehaviour
    {
        protected delegate void DelayTask();
        /// <summary>
        /// Subclasses hand out these notes by item index modulo 8, so the ninth item reuses the
        /// first note.
        /// </summary>
        protected string[] SoundNames = new string[] { "piano_do", "piano_re", "piano_mi", "piano_fa", "piano_so", "piano_la", "piano_si", "piano_do2" };

        public List<GameObject> MenuItemObjList;

        public Canvas MenuCanvas;
        public GameObject MenuTitle;
        

        public GameObject ParentMenu;
        public GameObject ParentButton;
        public GameObject SelectedItem { get; set; }
        protected DelayTask Task;
        protected bool OnMenuSelect = false;
        [HideInInspector] public bool OnDestroy = false;

        GameObject LastSelectObject = null;

        IEnumerator WaitFrame(int Delay)
        {
            // Set as soon as the wait begins, before any frame passes.
            OnMenuSelect = true;
            while (Delay > 0)
            {
                Delay--;
                yield return null;
            }

            // Task must be assigned before WaitToStart. It runs once, on the frame after Delay
            // frames have been yielded.
            Task();

            yield return null;
        }

        protected void WaitToStart(int Delay = 18)
        {
            // The default is 18 frames. MenuOptionMelretor.Quit passes 1 so its Task runs on the
            // next frame.
            StartCoroutine(WaitFrame(Delay));
        }

        protected virtual void DisableMenuItems()
        {
            // Every item needs both a MenuSoundPlay and a Button, or this throws.
            for (int i = 0; i < MenuItemObjList.Count; i++)
            {
                MenuItemObjList[i].GetComponent<MenuSoundPlay>().MenuDisabled = true;
                MenuItemObjList[i].GetComponent<Button>().interactable = false;
            }
        }

        public virtual void EnableMenuItems()
        {
            for (int i = 0; i < MenuItemObjList.Count; i++)
            {
                MenuItemObjList[i].GetComponent<Button>().interactable = true;
                MenuItemObjList[i].GetComponent<MenuSoundPlay>().MenuDisabled = false;
            }
        }

        //리플레이 새이브 메뉴, 설정 메뉴에서만 사용
        protected void SetParentInterface()
        {
            GameObject Interface = GameObject.Find("Interface");
            if (Interface != null)
            {
                // SetParent keeps world position by default, so the local offset is saved and
                // restored to stay the same relative to the new parent.
                Vector3 tempPos = transform.localPosition;
                transform.SetParent(Interface.transform);
                transform.localPosition = tempPos;
            }
        }

        protected void KeepMenuFocused()
        {
            EventSystem eventSystem = EventSystem.current;

            // If input clears the selection, focus returns to the last selected object. Nothing is
            // restored until something has been selected once.
            if (eventSystem.currentSelectedGameObject == null)
            {
                if (LastSelectObject != null)
                {
                    eventSystem.SetSelectedGameObject(LastSelectObject);
                }
            }
            else
            {
                LastSelectObject = eventSystem.currentSelectedGameObject;
            }
        }

        private void LateUpdate()
        {
            KeepMenuFocused();
        }
    }
}
