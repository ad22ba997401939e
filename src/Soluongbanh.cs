/*
 * Static fields shared by scripts across scenes, since statics survive scene loads. kieu1 to kieu4
 * count finished molds per type; Level3Manager zeroes them in Start and raises them through
 * Soluong. randomKem starts at 10, and every other field starts at its type default.
 */
using UnityEngine;

public class Soluongbanh : MonoBehaviour
{
    public static int kieu1;
    public static int kieu2;
    public static int kieu3;
    public static int kieu4;
    public static bool checkKieu1;
    public static bool checkKieu2;
    public static bool checkKieu3;
    public static bool checkKieu4;
    public static bool checkKiwi;
    public static bool checkDuaChuot;
    public static bool checkDuaHau;
    public static bool checkChuoi;
    public static bool checkChery;
    public static bool checkTao;
    public static bool checkDua;
    public static bool checkDautay;
    public static int randomKem = 10;
    public static int countKem1;
    public static int countKem2;
    public static int countKem3;
    public static int countKem4;
    public static int countPhache;
    public static int countTrangtri;
    public static string preString1;
    public static string preString2;
    public static string preString3;
    public static string preString4;
}
