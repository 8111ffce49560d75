/*
 * Holds small menu motion helpers. MoveToPoint, MoveToPoint2 and MoveToTarget move a transform a
 * fixed fraction of the remaining distance each Update and stop once within 0.005 units. The
 * ScrollCtrl classes shift a parent's MoveToPoint destination by whole item heights so the current
 * item lands inside a band. SelectBarrage stores a chosen path and loads a scene after a frame
 * delay, and FollowObject eases toward a target with no stop threshold.
 */
using System.Collections;
using UnityEngine;

namespace Shooting.Menu
{
    public class MoveToPoint : MonoBehaviour
    {
        RectTransform rectTransform;
        public Vector2 DestPoint;
        void Start()
        {
            rectTransform = gameObject.GetComponent<RectTransform>();
        }

        void Update()
        {
            Vector2 OriginPoint = rectTransform.localPosition;
            if ((OriginPoint - DestPoint).magnitude > 0.005f)
            {
                // Each frame covers 8% of the gap, so a gap of 100 units leaves 92, then 84.64,
                // and the speed depends on the frame rate.
                rectTransform.localPosition = Vector2.Lerp(OriginPoint, DestPoint, 0.08f);
            }
        }

    }
    /// <summary>
    /// Works like MoveToPoint but on a 3D localPosition with an adjustable Factor. TargetPoint only
    /// reads and writes DestPoint.
    /// </summary>
    public class MoveToPoint2 : MonoBehaviour
    {
        Transform transform;
        public Vector3 DestPoint;
        public float Factor = 0.08f;
        public Vector3 TargetPoint { get { return DestPoint; } set { DestPoint = value; } }
        void Awake()
        {
            transform = gameObject.transform;
        }
        void Update()
        {
            var OriginPoint = transform.localPosition;
            if ((OriginPoint - DestPoint).magnitude > 0.005f)
            {
                transform.localPosition = Vector3.Lerp(OriginPoint, DestPoint, Factor);
            }
        }
    }
    /// <summary>
    /// Eases the world position toward the target's current position, so it follows a moving
    /// target. A null target leaves the object where it is.
    /// </summary>
    public class MoveToTarget : MonoBehaviour
    {
        public Transform transform, target;
        public float Factor = 0.08f;
        public Transform Target { get { return target; } set { target = value; } }
        void Start()
        {
            transform = gameObject.transform;
        }
        void Update()
        {
            if (target == null)
            {
                return;
            }
            var OriginPoint = transform.position;
            if ((OriginPoint - target.position).magnitude > 0.005f)
            {
                transform.position = Vector3.Lerp(OriginPoint, target.position, Factor);
            }
        }
    }

    public class ScrollCtrl : MonoBehaviour
    {
        public float yMax = 540, itemHeight = 80, itemCount = 12;
        public void Scroll()
        {
            var ParentTransform = this.transform.parent;
            // Both this object and its parent need a MoveToPoint component, or GetComponent
            // returns null and the reads below throw.
            var ParentMoveToPoint = ParentTransform.gameObject.GetComponent<MoveToPoint>();
            var Self = GetComponent<MoveToPoint>();
            var Pos = Self.DestPoint.y + ParentMoveToPoint.DestPoint.y;
            var ppos = ParentMoveToPoint.DestPoint;
            // Pos is the item's destination y with the parent's destination added. The parent
            // steps by whole item heights until Pos lies between yMax - itemCount * itemHeight and
            // yMax, which is -420 to 540 with the defaults, so an item at 600 moves the parent
            // down 80 and ends at 520.
            while (Pos < yMax - itemCount * itemHeight)
            {
                Pos += itemHeight;
                ppos.y += itemHeight;
            }
            while (Pos > yMax)
            {
                Pos -= itemHeight;
                ppos.y -= itemHeight;
            }
            ParentMoveToPoint.DestPoint = ppos;
        }
    }
    public class ScrollCtrl1 : MonoBehaviour
    {
        public float yMin = -215, yMax = 205, itemHeight = 70;
        public void Scroll()
        {
            // Uses the grandparent's MoveToPoint and an explicit band. With -215, 205 and 70, an
            // item at -300 takes two steps and ends at -160, with the grandparent raised by 140.
            var ParentTransform = this.transform.parent.parent;
            var ParentMoveToPoint = ParentTransform.gameObject.GetComponent<MoveToPoint>();
            var Self = GetComponent<MoveToPoint>();
            var Pos = Self.DestPoint.y + ParentMoveToPoint.DestPoint.y;
            var ppos = ParentMoveToPoint.DestPoint;
            while (Pos < yMin)
            {
                Pos += itemHeight;
                ppos.y += itemHeight;
            }
            while (Pos > yMax)
            {
                Pos -= itemHeight;
                ppos.y -= itemHeight;
            }
            ParentMoveToPoint.DestPoint = ppos;
        }
    }


    public class SelectBarrage : MonoBehaviour
    {
        public UnityEngine.UI.Text ButtonText;
        string BarragePath;

        public void SetBarragePath(string BarragePath)
        {
            this.BarragePath = BarragePath;
            ButtonText.text = BarragePath;
        }
        public void SelectBarrageText()
        {
            // The path is stored right away, while unpausing, setting timeScale to 1 and loading
            // STG wait 18 frames. The frames are counted with yield return null, so the wait still
            // advances when timeScale is 0.
            GlobalDataPackage.BarrageFilePath = BarragePath;
            Task = () =>
            {
                GlobalDataPackage.OnPause = false;
                Time.timeScale = 1;
                UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("STG");
            };
            StartCoroutine(WaitFrame(18));
        }


        DelayTask Task;
        IEnumerator WaitFrame(int Delay)
        {
            while (Delay > 0) { Delay--; yield return null; }
            Task();
            yield return null;
        }
        delegate void DelayTask();
    }
}

public class FollowObject : MonoBehaviour
{
    public Transform Target;
    private void Update()
    {
        if (Target == null)
        {
            return;
        }
        // Moves 10% of the remaining distance each Update with no stop threshold, so it keeps
        // writing the position even after arriving.
        transform.position = Vector3.Lerp(transform.position, Target.position, 0.1f);
    }
}
