// The jobs of the game, played as typed lines in the host's scenes.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class JuegoTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts from a freshly built
    /// SampleScene; static state such as Cursor.lockState is not reset here.
    /// </summary>
    public JuegoTests() => Escenas.Cargar("SampleScene");

    /// <summary>
    /// Plays the lines in order and keeps only the last status.
    /// </summary>
    static string Jugar(params string[] lineas) => lineas.Select(Escenas.Jugar).ToList().Last();
    /// <summary>
    /// The lone Mouse0 fires the first bullet; each later line fires again and, in its first frame,
    /// lets a bullet already in the scene touch the target.
    /// </summary>
    static string Acertar(string blanco, int veces = 1) => Jugar(["Mouse0", .. Enumerable.Repeat("Mouse0 Bala(Clone)>" + blanco, veces)]);
    static Transform Objeto(string nombre) => GameObject.Find(nombre)?.transform;
    /// <summary>
    /// Tiny negative values print as -0.00, so the sign is dropped before comparing.
    /// </summary>
    static void Cerca(string esperado, Vector3 real) => Assert.Equal(esperado, real.ToString().Replace("-0.00", "0.00"));
    static void Destino(string esperado, string enemigo) => Cerca(esperado, GameObject.Find(enemigo).GetComponent<NavMeshAgent>().destination);

    [Fact]
    public void Caminar_sigue_el_giro_del_cuerpo() =>
        Assert.Contains("Jugador (5.00, 0.00, 0.00)", Jugar("Mouse_X=45", "Vertical=1 frames=50")); // 90 degrees right

    [Fact]
    public void Saltar_solo_tras_tocar_el_suelo()
    {
        var cuerpo = GameObject.Find("Jugador").GetComponent<Rigidbody>();
        // The test expects that Space before any ground contact does not jump; after one contact
        // the first Space gives FuerzaSalto 5 and the second gives nothing.
        Jugar("Space", "Jugador>Suelo", "Space", "Space");
        Assert.Equal(5, cuerpo.velocity.y);
        Jugar("Jugador>Suelo", "Space");
        // The stub Rigidbody has no gravity, so a second jump adds to the first: 5 + 5 = 10.
        Assert.Equal(10, cuerpo.velocity.y);
    }

    [Fact]
    public void Mirar_gira_el_cuerpo_e_inclina_la_camara_45_grados()
    {
        // Cursor state is static and outlives earlier tests, so it is reset before checking that a
        // frame locks it.
        Cursor.lockState = CursorLockMode.None;
        Assert.Contains("Locked", Jugar("Mouse_X=45 Mouse_Y=-100"));
        // 0.71 is sin 45 and cos 45: the body has turned toward +x and the camera is pitched 45
        // degrees down, although the input asked for more; the next check shows 45 degrees up.
        Cerca("(0.71, -0.71, 0.00)", Objeto("Camara").forward);
        Jugar("Mouse_Y=100 frames=2");
        Cerca("(0.71, 0.71, 0.00)", Objeto("Camara").forward);
    }

    [Fact]
    public void Disparar_hace_una_bala_por_pulsacion()
    {
        // Mouse0 is down only in the first frame, so ten frames leave one bullet, facing where the
        // muzzle faces.
        Jugar("Mouse_Y=10 Mouse0", "frames=10");
        Cerca($"{Objeto("SalidaBala").forward}", Objeto("Bala(Clone)").forward);
        Assert.Single(Motor.escena, o => o.name == "Bala(Clone)");
    }

    [Fact]
    public void La_bala_vuela_hacia_su_frente_y_dura_4_segundos()
    {
        Jugar("Mouse_X=45 Mouse0", "frames=50");
        // Reaching x = 30 after one second of flight means 30 units per second.
        Cerca("(30.00, 0.00, 0.00)", Objeto("Bala(Clone)").position);
        // 4 s are 200 frames; after 195 frames the bullet remains, and after 205 it is gone.
        Jugar("frames=145");
        Assert.NotNull(Objeto("Bala(Clone)"));
        Jugar("frames=10");
        Assert.Null(Objeto("Bala(Clone)"));
    }

    [Fact]
    public void Cazar_gallina_da_1_y_caballo_5()
    {
        var registro = new System.IO.StringWriter();
        // Console output is captured to check the logged totals; carriage returns are dropped so
        // that Windows line ends compare equal.
        Console.SetOut(registro);
        // 1 for the hen plus 5 for the horse makes 6.
        Assert.Contains("puntos 6", Acertar("Gallina1") + Acertar("Caballo1"));
        Assert.Null(Objeto("Gallina1") ?? Objeto("Caballo1"));
        Assert.Equal("Total puntos acumulados: 1\nTotal puntos acumulados: 6\n", registro.ToString().Replace("\r", ""));
    }

    [Fact]
    public void El_tigre_hiere_y_el_octavo_impacto_lo_mata_y_gana_Nivel2()
    {
        Escenas.Cargar("Nivel2");
        Assert.Contains("vida 78", Jugar("Jugador>Tiger_001"));
        var tigre = GameObject.Find("Tiger_001").GetComponent<IAEnemigoTigre>();
        Acertar("Tiger_001", 7);
        // Seven hits give 140 points, 20 each, and the tiger is still alive 300 frames later.
        Assert.EndsWith("puntos 140 | ", Jugar("frames=300"));
        Assert.True(tigre.tigreVivo);
        // The eighth hit makes 160 points and the win text is expected by then; the walk in the
        // same line shows that the dead tiger's destination stays at the origin.
        Assert.EndsWith("puntos 160 | GANASTE!, HAS ELIMINADO AL TIGRE", Acertar("Tiger_001") + Jugar("Vertical=1 frames=249"));
        Destino("(0.00, 0.00, 0.00)", "Tiger_001"); // a dead tiger chases no more
        Assert.False(tigre.tigreVivo || tigre.GetComponent<Collider>().enabled);
        // The lower-case model child is gone, while the tiger object itself stays.
        Assert.Null(Objeto("tiger_001"));
        Assert.NotNull(Objeto("Tiger_001"));
        // An empty line runs one frame, and the pending final scene is built at the end of that
        // frame.
        Assert.Equal("final | cursor None", Jugar(""));
    }

    [Fact]
    public void Los_enemigos_persiguen_salvo_el_tigre_muerto()
    {
        Jugar("Vertical=1 frames=10");
        // Ten frames at speed 5 and 0.02 s put the player at z = 1, which each enemy takes as its
        // destination.
        Destino("(0.00, 0.00, 1.00)", "Caballo2");
        Escenas.Cargar("Nivel2");
        Jugar("Vertical=1 frames=10");
        Destino("(0.00, 0.00, 1.00)", "Tiger_001");
    }

    [Fact]
    public void Los_caballos_hieren_y_morir_para_y_lleva_a_final()
    {
        // Each contact line is one hit; four hits leave 20 life and the fifth leaves 0.
        Assert.EndsWith("vida 20 puntos 0 | ", Jugar(Enumerable.Repeat("Jugador>Caballo1", 4).ToArray()));
        Assert.EndsWith("vida 0 puntos 0 | MORISTE", Jugar("Jugador>Caballo2"));
        // The player is moved by hand; while dead, walking and firing should leave it there and
        // make no bullet.
        Objeto("Jugador").position = new Vector3(3, 0, 3); // pushed by a horse
        Jugar("Vertical=1 Mouse0 frames=10");
        Assert.Null(Objeto("Bala(Clone)"));
        // The cursor stays Locked through these frames and becomes None once final is loaded.
        Assert.EndsWith("Locked | Jugador (3.00, 0.00, 3.00) vida 0 puntos 0 | MORISTE", Jugar("Vertical=1 frames=239"));
        Destino("(0.00, 0.00, 0.00)", "Caballo1");
        Assert.Equal("final | cursor None", Jugar(""));
    }

    [Fact]
    public void Doce_puntos_ganan_SampleScene_y_llevan_a_Nivel2()
    {
        Acertar("Caballo1");
        Acertar("Gallina1");
        // 5 + 1 + 1 = 7 points do not win even after 300 frames; Caballo2's 5 points reach the 12
        // named in the test.
        Assert.EndsWith("puntos 7 | ", Acertar("Gallina2") + Jugar("frames=300"));
        Assert.EndsWith("puntos 12 | GANASTE:! CON 12", Acertar("Caballo2") + Jugar("frames=249"));
        Assert.StartsWith("Nivel2", Jugar(""));
    }

    [Fact]
    public void Volver_a_jugar_carga_SampleScene_de_nuevo()
    {
        Acertar("Gallina1");
        // In SampleScene the call is expected to bring the points back to 0.
        Assert.EndsWith("puntos 0 | ", Jugar("call=reiniciarPrimerNivel"));
        Escenas.Cargar("final");
        // From final, the restart loads SampleScene again, with the hens back.
        Assert.StartsWith("SampleScene", Jugar("call=reiniciarPrimerNivel"));
        Assert.NotNull(Objeto("Gallina1"));
    }

    [Fact]
    public void El_arma_exhibida_gira_25_grados_por_segundo()
    {
        Jugar("frames=50");
        // 50 frames are one second, so the gun turns 25 degrees: sin 25 = 0.42 and cos 25 = 0.91.
        Cerca("(0.42, 0.00, 0.91)", Objeto("ArmaExhibida").forward);
    }
}
