namespace RR
{
    partial class Frm_CreateSpravka_9 : System.Windows.Forms.Form
    {
    }
}
