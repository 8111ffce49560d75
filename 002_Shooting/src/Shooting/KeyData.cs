namespace Shooting
{
    /// <summary>
    /// The keys held in one tick, as InputCapture reads them or a replay plays them back.
    /// </summary>
    public struct KeyData
    {
        public bool ArrowLeft;
        public bool ArrowRight;
        public bool ArrowUp;
        public bool ArrowDown;
        public bool Key_Shift;
        public bool Key_Z;
        public bool Key_X;
        public bool Key_R;
        public bool Key_C;
        public bool Key_Ctrl;
        public bool Key_ESC;
        public bool Key_plus;
        public bool Key_minus;
    }
}
