/*
 * Runs a settings window for values stored on MelretorData.Instance. Each frame it keeps the
 * cursor on the selected item, shows, hides or greys out rows whose feature is off, sets a
 * description, and then reads input. Buttons call the LevelUp and StateChange methods, which open
 * a confirmation menu through ShowCheckMenu and apply the change in its callback. StartEdit turns
 * on edit mode, where left and right adjust the selected value. Cancel either leaves edit mode, or
 * sets OnDestroy (which PropertyWindowBlurCtrl reads to fade its blur), slides the window away and
 * hands focus back to the parent menu.
 */
using Shooting.Data;
using UnityEngine;
using UnityEngine.UI;

namespace Shooting.Menu
{
    /// <summary>
    /// Time counts Update calls and LastTime holds the Time of the last left/right step. LastLeft
    /// and LastRight count how many edit-mode frames past the input gate the stick has been held,
    /// and reset to 0 on release.
    /// </summary>
    public class PropertyWindow : BaseMenu
    {
        /// <summary>
        /// 通用计数器
        /// </summary>
        int Time = 0;
        /// <summary>
        /// 上次输入时间
        /// </summary>
        int LastTime = 0;
        /// <summary>
        /// 菜单列表
        /// </summary>
        public GameObject MenuItems;
        /// <summary>
        /// 描述
        /// </summary>
        public Text Description;
        /// <summary>
        /// 菜单光标
        /// </summary>
        public GameObject Cursor;
        /// <summary>
        /// 箭头
        /// </summary>
        public GameObject Arrows;
        /// <summary>
        /// 确认菜单
        /// </summary>
        public GameObject CheckMenu;
        /// <summary>
        /// 修改模式
        /// </summary>
        bool OnEdit = false;
        /// <summary>
        /// 高能粒子炮&自动使用按钮
        /// </summary>
        public GameObject AutoBomb;
        /// <summary>
        /// 初始高能粒子炮数量
        /// </summary>
        public GameObject BombCount;
        /// <summary>
        /// 预判参数
        /// </summary>
        public GameObject CtrlFactor2;
        /// <summary>
        /// 预判参数
        /// </summary>
        public GameObject CtrlFactor3;
        /// <summary>
        /// 锁定行为
        /// </summary>
        public GameObject LockEnemy;
        /// <summary>
        /// 排弹间隔
        /// </summary>
        public GameObject BulletWallGap;

        /// <summary>
        /// 向左输入持续的帧数
        /// </summary>
        public int LastLeft = 1;

        /// <summary>
        /// 向右输入持续的帧数
        /// </summary>
        public int LastRight = 1;
        /// <summary>
        /// 禁用时的文字显示颜色
        /// </summary>
        public Color disableColor = new Color(0.3f, 0.4f, 0.4f, 0.9f);

        void Awake()
        {
            // Gives the first item focus and records it as the selection, so Update has a
            // SelectedItem to place the cursor on from the first frame.
            MenuItemObjList[0].GetComponent<Button>().Select();
            SelectedItem = MenuItemObjList[0];
        }

        void Update()
        {
            // Time advances on every frame, including those that return early below, so the input
            // gap is counted in real frames.
            Time++;
            // The first item's interactable flag acts as the switch for the whole window: while it
            // is off, the cursor, rows, description and input are all left as they are.
            if (!MenuItemObjList[0].GetComponent<Button>().interactable)
            {
                return;
            }
            // Relies on SelectedItem being set; Awake sets it before the first frame.
            Cursor.transform.position = SelectedItem.transform.position;

            // Runs every frame, so a feature bought or toggled through a confirm callback changes
            // the rows on the next frame.
            UpdateVisible();

            // These names must match the case labels in the value switch below; only these six
            // items show arrows, and only while editing.
            if (SelectedItem.name == "HighLowSpeedBar" ||
                SelectedItem.name == "CtrlFactor1" ||
                SelectedItem.name == "CtrlFactor2" ||
                SelectedItem.name == "CtrlFactor3" ||
                SelectedItem.name == "LockEnemyPriority" ||
                SelectedItem.name == "BulletWallGap")
                Arrows.SetActive(OnEdit);
            else
                Arrows.SetActive(false);

            SetDescription();

            // Input gate: after a step sets LastTime, the next six frames return here. Because
            // Time and LastTime both start at 0, the first six frames after creation are also
            // gated, and the cancel check below waits with them.
            if ((Time - LastTime) < 7)
            {
                return;
            }
            
            // The !OnDestroy test keeps a second press during the slide-out from running the close
            // sequence again.
            if ((Input.GetButtonDown("Pause") || Input.GetButtonDown("Cancel") || Input.GetButtonDown("Special")) && !OnDestroy)
            {
                if (!OnEdit)
                {
                    // Closing sequence: OnDestroy is set and the window moves toward (0, 15, 0).
                    // The Task runs after WaitToStart(15); it reselects ParentButton, re-enables
                    // and shows ParentMenu, then destroys this window.
                    SoundManager.Instance.SoundPlay("se_cancel00.wav");
                    DisableMenuItems();
                    OnDestroy = true;
                    var move = GetComponent<MoveToPoint2>();
                    move.DestPoint = new Vector3(0, 15, 0);//根据屏幕大小自行设置
                    Task = () =>
                    {
                        ParentButton.GetComponent<Button>().Select();
                        ParentMenu.GetComponent<BaseMenu>().EnableMenuItems();
                        ParentMenu.SetActive(true);
                        Destroy(this.gameObject);
                    };
                    WaitToStart(15);
                    return;
                }
                else
                {
                    // In edit mode, cancel only undoes StartEdit by leaving editing and showing
                    // the item list again; the OnEdit check below then ends the frame.
                    SoundManager.Instance.SoundPlay("se_cancel00.wav");
                    OnEdit = false;
                    MenuItems.SetActive(true);
                }
            }
            if (!OnEdit)
            {
                return;
            }
            if (SelectedItem == null)
            {
                return;
            }


            // A single axis value cannot be both below and above 0, so at most one of d and g
            // fires in a frame.
            bool left = Input.GetAxis("Horizontal") < 0;
            bool right = Input.GetAxis("Horizontal") > 0;
            // A step fires on the first held frame (counter 0) or once the counter passes 30.
            // Trace: tap left at frame T, a step fires, LastTime = T and LastLeft = 1. Frames T+1
            // to T+6 are gated and do not count. From T+7 the counter rises by one per frame and
            // reaches 31 at T+36, which fires the second step. After that, each step is followed
            // by the six-frame gate, so holding the stick repeats a step every 7 frames.
            var d = left && (LastLeft == 0 || LastLeft > 30);
            var g = right && (LastRight == 0 || LastRight > 30);
            // Each case moves its field by max/40, so about forty steps span 0 to max, and Clamp
            // then pins the value to that range.
            switch (SelectedItem.name)
            {
                case "HighLowSpeedBar":
                    // max is declared in this first case and reused by the later ones, because all
                    // switch sections share one scope; removing this case means moving the
                    // declaration.
                    var max = MelretorData.Instance.MaxSwichSpeed;
                    if(d)
                        MelretorData.Instance.SpeedSwitchValue -= max / 40;
                    if (g)
                        MelretorData.Instance.SpeedSwitchValue += max / 40;
                    MelretorData.Instance.SpeedSwitchValue = Mathf.Clamp(MelretorData.Instance.SpeedSwitchValue, 0, max);
                    break;
                case "CtrlFactor1":
                    max = MelretorData.Instance.MaxPara;
                    if (d)
                        MelretorData.Instance.ParaP -= max / 40;
                    if (g)
                        MelretorData.Instance.ParaP += max / 40;
                    MelretorData.Instance.ParaP = Mathf.Clamp(MelretorData.Instance.ParaP, 0, max);
                    break;
                case "CtrlFactor2":
                    max = MelretorData.Instance.MaxPara;
                    if (d)
                        MelretorData.Instance.ParaD -= max / 40;
                    if (g)
                        MelretorData.Instance.ParaD += max / 40;
                    MelretorData.Instance.ParaD = Mathf.Clamp(MelretorData.Instance.ParaD, 0, max);
                    break;
                case "CtrlFactor3":
                    max = MelretorData.Instance.MaxPara;
                    if (d)
                        MelretorData.Instance.ParaD2 -= max / 40;
                    if (g)
                        MelretorData.Instance.ParaD2 += max / 40;
                    MelretorData.Instance.ParaD2 = Mathf.Clamp(MelretorData.Instance.ParaD2, 0, max);
                    break;
                case "LockEnemyPriority":
                    max = MelretorData.Instance.MaxEnemyForce;
                    if (d)
                        MelretorData.Instance.EnemyForceFactor -= max / 40;
                    if (g)
                        MelretorData.Instance.EnemyForceFactor += max / 40;
                    MelretorData.Instance.EnemyForceFactor = Mathf.Clamp(MelretorData.Instance.EnemyForceFactor, 0, max);
                    break;
                case "BulletWallGap":
                    max = MelretorData.Instance.MaxGap;
                    if (d)
                        MelretorData.Instance.BulletWallGap -= max / 40;
                    if (g)
                        MelretorData.Instance.BulletWallGap += max / 40;
                    MelretorData.Instance.BulletWallGap = Mathf.Clamp(MelretorData.Instance.BulletWallGap, 0, max);
                    break;

                default:
                    break;
            }
            // The sound and the LastTime update happen whenever d or g fires, even if the selected
            // item matched no case above.
            if (d)
            {
                SoundManager.Instance.SoundPlay("piano_do");
                LastTime = Time;
            }
            if (g)
            {
                SoundManager.Instance.SoundPlay("piano_la");
                LastTime = Time;

            }
            // The counters change only on frames that get this far, that is in edit mode and past
            // the gate; releasing the stick resets them to 0, so the next press steps at once.
            LastLeft = left ? LastLeft + 1 : 0;
            LastRight = right ? LastRight + 1 : 0;
        }

        /// <summary>
        /// 设置描述文本
        /// </summary>
        void SetDescription()
        {
            // Case labels are GameObject names; an item whose name is not listed shows the
            // placeholder text.
            switch (SelectedItem.name)
            {
                case "CtrlCircle":
                    Description.text = "影响控制算法的执行频率";
                    break;
                case "WarningRange":
                    Description.text = "影响敌弹在什么范围内会被视为威胁";
                    break;
                case "Prognosis":
                    Description.text = "是否对敌弹之后的运动进行预估";
                    break;
                case "LockEnemy":
                    Description.text = "是否主动攻击敌机";
                    break;
                case "BulletWallRecognition":
                    Description.text = "是否将排状子弹做特殊处理";
                    break;
                case "MoveCheck":
                    Description.text = "开启后，AI将校验下一帧自机运动后是否中弹， 如果中弹，则重新调整移动策略";
                    break;
                case "AutoBomb":
                    Description.text = "在中弹瞬间释放高能粒子炮保住性命";
                    break;
                case "Power":
                    Description.text = "影响自机主枪对敌机的杀伤力";
                    break;
                case "SubPower":
                    Description.text = "影响子机的数量";
                    break;
                case "LifeCount":
                    Description.text = "自机初始的残机数量";
                    break;
                case "BombCount":
                    Description.text = "高能粒子炮初始弹量";
                    break;
                case "HighLowSpeedBar":
                    Description.text = "影响在什么时候切换自机的高低速运动，值越高则越容易保持低速";
                    break;
                case "CtrlFactor1":
                    Description.text = "当前子弹威胁计算时的权重因子";
                    break;
                case "CtrlFactor2":
                    Description.text = "预估1帧后子弹威胁的权重因子";
                    break;
                case "CtrlFactor3":
                    Description.text = "预估2帧后子弹威胁的权重因子";
                    break;
                case "LockEnemyPriority":
                    Description.text = "攻击敌机的优先级，（避弹与攻击到底谁更优先呢？当然保命要紧）";
                    break;
                case "BulletWallGap":
                    Description.text = "将距离多近的子弹视为排弹";
                    break;
                default:
                    Description.text = "emmmm...";
                    break;
            }
        }

        /// <summary>
        /// Called from an item's button. Setting OnEdit routes left/right input to the value switch
        /// in Update, and hiding MenuItems is reversed by the cancel branch there.
        /// </summary>
        public void StartEdit()
        {
            OnEdit = true;
            MenuItems.SetActive(false);
            SoundManager.Instance.SoundPlay("se_ok00");
        }

        /// <summary>
        /// Purchase pattern shared by the LevelUp methods: return silently at zero points or at the
        /// cap (8 here), otherwise open the confirm menu. cost = (level + 2) / 2 with integer
        /// division, so levels 0 to 7 cost 1, 1, 2, 2, 3, 3, 4, 4.
        /// </summary>
        public void CtrlCircleLevelUp()
        {
            if(MelretorData.Instance.SkillPoint <= 0)
            {
                return;
            }
            if(MelretorData.Instance.CtrlCircleLevel >= 8)
            {
                return;
            }
            var cost = (MelretorData.Instance.CtrlCircleLevel + 2) / 2;
            ShowCheckMenu(cost, () =>
            {
                // Checked again because the callback runs later, when the confirm menu accepts,
                // and the guard above only ruled out zero points. For example, at level 4 with 2
                // points the menu opens, but cost 3 is refused with a sound.
                if (MelretorData.Instance.SkillPoint >= cost)
                {
                    MelretorData.Instance.CtrlCircleLevel++;
                }
                else
                {
                    SoundManager.Instance.SoundPlay("se_invalid");
                };
            });
        }

        public void WarningRangeLevelUp()
        {
            if (MelretorData.Instance.SkillPoint <= 0)
            {
                return;
            }
            if(MelretorData.Instance.WarningRangeLevel >= 8)
            {
                return;
            }
            var cost = (MelretorData.Instance.WarningRangeLevel + 2) / 2;
            ShowCheckMenu(cost, () =>
            {
                if (MelretorData.Instance.SkillPoint >= cost)
                {
                    MelretorData.Instance.WarningRangeLevel++;
                }
                else
                {
                    SoundManager.Instance.SoundPlay("se_invalid");
                };
            });
        }

        /// <summary>
        /// Capped at 4, so Power levels 0 to 3 cost 1, 1, 2, 2.
        /// </summary>
        public void PowerLevelUp()
        {
            if (MelretorData.Instance.SkillPoint <= 0)
            {
                return;
            }
            if (MelretorData.Instance.Power >= 4)
            {
                return;
            }
            var cost = (MelretorData.Instance.Power + 2) / 2;
            ShowCheckMenu(cost, () =>
            {
                if (MelretorData.Instance.SkillPoint >= cost)
                {
                    MelretorData.Instance.Power++;
                }
                else
                {
                    SoundManager.Instance.SoundPlay("se_invalid");
                };
            });
        }

        /// <summary>
        /// Same cap of 4 and the same cost table as PowerLevelUp.
        /// </summary>
        public void SubPowerLevelUp()
        {
            if (MelretorData.Instance.SkillPoint <= 0)
            {
                return;
            }
            if (MelretorData.Instance.SubPower >= 4)
            {
                return;
            }
            var cost = (MelretorData.Instance.SubPower + 2) / 2;
            ShowCheckMenu(cost, () =>
            {
                if (MelretorData.Instance.SkillPoint >= cost)
                {
                    MelretorData.Instance.SubPower++;
                }
                else
                {
                    SoundManager.Instance.SoundPlay("se_invalid");
                };
            });
        }

        /// <summary>
        /// Same cap of 8 and the same cost table as CtrlCircleLevelUp.
        /// </summary>
        public void LifeLevelUp()
        {
            if (MelretorData.Instance.SkillPoint <= 0)
            {
                return;
            }
            if (MelretorData.Instance.LifeCount >= 8)
            {
                return;
            }
            var cost = (MelretorData.Instance.LifeCount + 2) / 2;
            ShowCheckMenu(cost, () =>
            {
                if (MelretorData.Instance.SkillPoint >= cost)
                {
                    MelretorData.Instance.LifeCount++;
                }
                else
                {
                    SoundManager.Instance.SoundPlay("se_invalid");
                };
            });
        }

        /// <summary>
        /// Same cap of 8 and the same cost table as CtrlCircleLevelUp.
        /// </summary>
        public void BombLevelUp()
        {
            if (MelretorData.Instance.SkillPoint <= 0)
            {
                return;
            }
            if (MelretorData.Instance.BombCount >= 8)
            {
                return;
            }
            var cost = (MelretorData.Instance.BombCount + 2) / 2;
            ShowCheckMenu(cost, () =>
            {
                if (MelretorData.Instance.SkillPoint >= cost)
                {
                    MelretorData.Instance.BombCount++;
                }
                else
                {
                    SoundManager.Instance.SoundPlay("se_invalid");
                };
            });
        }

        /// <summary>
        /// Three-state pattern shared by the StateChange methods: Locked is bought once through the
        /// confirm menu (cost 1 here) and becomes On. After that, each call flips between On and
        /// Off at no cost. The zero-point guard applies only in the Locked case.
        /// </summary>
        public void PrognosisStateChange()
        {
            switch (MelretorData.Instance.Prognosis)
            {
                case LockState.Locked:
                    if (MelretorData.Instance.SkillPoint <= 0)
                    {
                        return;
                    }
                    var cost = 1;
                    ShowCheckMenu(cost, () =>
                    {
                        if (MelretorData.Instance.SkillPoint >= cost)
                        {
                            MelretorData.Instance.Prognosis = LockState.On;
                        }
                        else
                        {
                            SoundManager.Instance.SoundPlay("se_invalid");
                        };
                    });
                    break;
                case LockState.On:
                    MelretorData.Instance.Prognosis = LockState.Off;
                    SoundManager.Instance.SoundPlay("piano_do2");
                    break;
                case LockState.Off:
                    MelretorData.Instance.Prognosis = LockState.On;
                    SoundManager.Instance.SoundPlay("piano_do2");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Same pattern as PrognosisStateChange, with an unlock cost of 1.
        /// </summary>
        public void LockEnemyStateChange()
        {
            switch (MelretorData.Instance.EnemyLock)
            {
                case LockState.Locked:
                    if (MelretorData.Instance.SkillPoint <= 0)
                    {
                        return;
                    }
                    var cost = 1;
                    ShowCheckMenu(cost, () =>
                    {
                        if (MelretorData.Instance.SkillPoint >= cost)
                        {
                            MelretorData.Instance.EnemyLock = LockState.On;
                        }
                        else
                        {
                            SoundManager.Instance.SoundPlay("se_invalid");
                        };
                    });
                    break;
                case LockState.On:
                    MelretorData.Instance.EnemyLock = LockState.Off;
                    SoundManager.Instance.SoundPlay("piano_do2");
                    break;
                case LockState.Off:
                    MelretorData.Instance.EnemyLock = LockState.On;
                    SoundManager.Instance.SoundPlay("piano_do2");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Same pattern as PrognosisStateChange, with an unlock cost of 2.
        /// </summary>
        public void BulletWallRecognitionStateChange()
        {
            switch (MelretorData.Instance.BulletWallRecognition)
            {
                case LockState.Locked:
                    if (MelretorData.Instance.SkillPoint <= 0)
                    {
                        return;
                    }
                    var cost = 2;
                    ShowCheckMenu(cost, () =>
                    {
                        if (MelretorData.Instance.SkillPoint >= cost)
                        {
                            MelretorData.Instance.BulletWallRecognition = LockState.On;
                        }
                        else
                        {
                            SoundManager.Instance.SoundPlay("se_invalid");
                        };
                    });
                    break;
                case LockState.On:
                    MelretorData.Instance.BulletWallRecognition = LockState.Off;
                    SoundManager.Instance.SoundPlay("piano_do2");
                    break;
                case LockState.Off:
                    MelretorData.Instance.BulletWallRecognition = LockState.On;
                    SoundManager.Instance.SoundPlay("piano_do2");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Same pattern as PrognosisStateChange, with the highest unlock cost of the toggles, 3.
        /// </summary>
        public void MoveCheckStateChange()
        {
            switch (MelretorData.Instance.MoveCheck)
            {
                case LockState.Locked:
                    if (MelretorData.Instance.SkillPoint <= 0)
                    {
                        return;
                    }
                    var cost = 3;
                    ShowCheckMenu(cost, () =>
                    {
                        if (MelretorData.Instance.SkillPoint >= cost)
                        {
                            MelretorData.Instance.MoveCheck = LockState.On;
                        }
                        else
                        {
                            SoundManager.Instance.SoundPlay("se_invalid");
                        };
                    });
                    break;
                case LockState.On:
                    MelretorData.Instance.MoveCheck = LockState.Off;
                    SoundManager.Instance.SoundPlay("piano_do2");
                    break;
                case LockState.Off:
                    MelretorData.Instance.MoveCheck = LockState.On;
                    SoundManager.Instance.SoundPlay("piano_do2");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Same pattern as PrognosisStateChange, with an unlock cost of 2.
        /// </summary>
        public void AutoBombStateChange()
        {
            switch (MelretorData.Instance.AutoBomb)
            {
                case LockState.Locked:
                    if (MelretorData.Instance.SkillPoint <= 0)
                    {
                        return;
                    }
                    var cost = 2;
                    ShowCheckMenu(cost, () =>
                    {
                        if (MelretorData.Instance.SkillPoint >= cost)
                        {
                            MelretorData.Instance.AutoBomb = LockState.On;
                        }
                        else
                        {
                            SoundManager.Instance.SoundPlay("se_invalid");
                        };
                    });
                    break;
                case LockState.On:
                    MelretorData.Instance.AutoBomb = LockState.Off;
                    SoundManager.Instance.SoundPlay("piano_do2");
                    break;
                case LockState.Off:
                    MelretorData.Instance.AutoBomb = LockState.On;
                    SoundManager.Instance.SoundPlay("piano_do2");
                    break;
                default:
                    break;
            }
        }

        public void ShowCheckMenu(int Cost, CheckSkillPointMenu.OK_Event Event)
        {
            // A new confirm menu object is created on each call. It receives the cost, the
            // callback to run on OK, and this window plus the selected item as its parents; this
            // window's items are then disabled.
            var topMenu = Instantiate(CheckMenu);
            var checkMenu = topMenu.GetComponent<CheckSkillPointMenu>();
            checkMenu.Cost = Cost;
            checkMenu.OKevent = Event;
            checkMenu.ParentMenu = this.gameObject;
            checkMenu.ParentButton = SelectedItem;
            DisableMenuItems();
        }

        void UpdateVisible()
        {
            // Each name passed to Find below must exist in MenuItemObjList, because Find returns
            // null for a missing name and the following call would then throw.
            AutoBomb.SetActive(MelretorData.Instance.BombEnabled);

            var tmp = MenuItemObjList.Find(x => x.name == "AutoBomb");
            tmp.GetComponent<Button>().interactable = MelretorData.Instance.BombEnabled;
            tmp.SetActive(MelretorData.Instance.BombEnabled);

            // Button.navigation is a struct, so it is copied, changed and assigned back.
            // MoveCheck's down link and Power's up link go to AutoBomb only when bombs are
            // enabled, and otherwise point at each other across the hidden row.
            var nav = MenuItemObjList.Find(x => x.name == "MoveCheck").GetComponent<Button>().navigation;
            nav.selectOnDown = MelretorData.Instance.BombEnabled ? MenuItemObjList.Find(x => x.name == "AutoBomb").GetComponent<Button>() : MenuItemObjList.Find(x => x.name == "Power").GetComponent<Button>();
            MenuItemObjList.Find(x => x.name == "MoveCheck").GetComponent<Button>().navigation = nav;

            BombCount.SetActive(MelretorData.Instance.BombEnabled);

            tmp = MenuItemObjList.Find(x => x.name == "BombCount");
            tmp.GetComponent<Button>().interactable = MelretorData.Instance.BombEnabled;
            tmp.SetActive(MelretorData.Instance.BombEnabled);

            var nav2 = MenuItemObjList.Find(x => x.name == "Power").GetComponent<Button>().navigation;
            nav2.selectOnUp = MelretorData.Instance.BombEnabled ? MenuItemObjList.Find(x => x.name == "AutoBomb").GetComponent<Button>() : MenuItemObjList.Find(x => x.name == "MoveCheck").GetComponent<Button>();
            MenuItemObjList.Find(x => x.name == "Power").GetComponent<Button>().navigation = nav2;

            //预判开启时才能修改参数
            CtrlFactor2.GetComponent<SetGroupColor>().SetColor(MelretorData.Instance.Prognosis == LockState.On ? Color.white : disableColor);
            // Any state other than On, including Locked, greys the row and makes its button
            // non-interactable.
            MenuItemObjList.Find(x => x.name == "CtrlFactor2").GetComponent<Button>().interactable = MelretorData.Instance.Prognosis == LockState.On;
            CtrlFactor3.GetComponent<SetGroupColor>().SetColor(MelretorData.Instance.Prognosis == LockState.On ? Color.white : disableColor);
            MenuItemObjList.Find(x => x.name == "CtrlFactor3").GetComponent<Button>().interactable = MelretorData.Instance.Prognosis == LockState.On;

            //锁定敌机开启才能修改优先级参数
            LockEnemy.GetComponent<SetGroupColor>().SetColor(MelretorData.Instance.EnemyLock == LockState.On ? Color.white : disableColor);
            MenuItemObjList.Find(x => x.name == "LockEnemyPriority").GetComponent<Button>().interactable = MelretorData.Instance.EnemyLock == LockState.On;

            //排状弹规避
            BulletWallGap.GetComponent<SetGroupColor>().SetColor(MelretorData.Instance.BulletWallRecognition == LockState.On ? Color.white : disableColor);
            MenuItemObjList.Find(x => x.name == "BulletWallGap").GetComponent<Button>().interactable = MelretorData.Instance.BulletWallRecognition == LockState.On;
        }

    }
}
