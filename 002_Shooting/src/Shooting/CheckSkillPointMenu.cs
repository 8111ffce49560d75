/*
 * Runs a yes/no dialog for spending Cost skill points. Start saves the back sprite's alpha and Y
 * scale as targets, then hides and stretches it so Update can fade and shrink it in. Yes and No
 * set OnDestroy, which reverses the fade, and queue a DelayTask that restores the parent menu and
 * destroys this dialog.
 */
using UnityEngine;
using Shooting.Menu;
using UnityEngine.UI;

namespace Shooting
{
    public class CheckSkillPointMenu : BaseMenu
    {
        public int Cost;
        public Text SkillPointText;
        public SpriteRenderer[] SpriteRendererArray;
        private float Alpha;
        private float MaxAlpha;
        private float DesScaleY;
        public SpriteRenderer Back;
        public delegate void OK_Event();
        public OK_Event OKevent;
        private void Start()
        {
            SkillPointText.text = Cost.ToString();
            DesScaleY = Back.gameObject.transform.localScale.y;
            MaxAlpha = Back.color.a;
            Color color = Back.color;
            color.a = 0;
            Back.color = color;
            Vector3 vec = Back.gameObject.transform.localScale;
            // Update shrinks this starting Y scale back toward DesScaleY; with a target of 1, the
            // first frame gives 200 + (1 - 200) * 0.3 = 140.3.
            vec.y = 200;
            Back.gameObject.transform.localScale = vec;
            MenuItemObjList[0].GetComponent<Button>().Select();
        }

        private void Update()
        {
            // The OnDestroy check stops a cancel press from starting No again once the dialog is
            // closing.
            if ((Input.GetButtonDown("Pause") || Input.GetButtonDown("Cancel")) && !OnDestroy)
            {
                No();
                return;
            }

            // Alpha itself is never clamped, only the value written to the color, so after a long
            // fade-in the fade-out spends frames above MaxAlpha before it shows.
            Alpha += OnDestroy ? -0.05f : 0.05f;

            Color c = Back.color;
            c.a = Mathf.Clamp(Alpha, 0, MaxAlpha);
            Back.color = c;
            Vector3 vec = Back.gameObject.transform.localScale;
            vec.y = Mathf.Lerp(vec.y, DesScaleY, 0.3f);

            Back.gameObject.transform.localScale = vec;
        }

        public void Yes()
        {
            OnDestroy = true;

            DisableMenuItems();
            Task = new DelayTask(() =>
            {
                ParentButton.GetComponent<Button>().Select();
                ParentMenu.GetComponent<BaseMenu>().EnableMenuItems();
                ParentMenu.SetActive(true);
                Destroy(gameObject);
                // OKevent runs before the skill point check, so it fires in every Yes case; the
                // cost and sound follow only when SkillPoint is at least Cost.
                OKevent();
                if (Data.MelretorData.Instance.SkillPoint >= Cost)
                {
                    Data.MelretorData.Instance.SkillPoint -= Cost;
                    SoundManager.Instance.SoundPlay("se_extend.wav");
                }
            });


            WaitToStart(0);

        }

        public void No()
        {
            SoundManager.Instance.SoundPlay("se_cancel00.wav");

            OnDestroy = true;

            DisableMenuItems();
            Task = new DelayTask(() =>
            {
                ParentButton.GetComponent<Button>().Select();
                ParentMenu.GetComponent<BaseMenu>().EnableMenuItems();
                ParentMenu.SetActive(true);
                Destroy(gameObject);
            });


            WaitToStart(0);

        }
    }
}
