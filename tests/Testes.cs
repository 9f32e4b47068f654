/*
 * Checks the three levels by driving Exemplo.Comando through Rodar, matching the captured console
 * text and then reading fields of the scripts. Levels, input sets and the console writer are
 * static and shared, so the assembly turns off parallel test runs and each test loads its own
 * level first. The constructor resets what Carregar leaves alone: the quit flag and the axis
 * values.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Testes
{
	public Testes()
	{
		Application.sair = false;
		Input.eixos.Clear();
	}

	static string Rodar(params string[] comandos)
	{
		StringWriter saida = new StringWriter();
		// A fresh writer for each call means the returned text holds only this batch of commands.
		Console.SetOut(saida);
		foreach (string comando in comandos)
			Exemplo.Comando(comando);
		return saida.ToString();
	}

	static T Script<T>(string nome) where T : Component
	{
		// Find returns null for a missing or inactive object, so a wrong name ends the test with a
		// NullReferenceException.
		return (T)GameObject.Find(nome).GetComponent(typeof(T));
	}

	[Fact]
	public void MenuPrincipal()
	{
		Exemplo.Carregar("Menu");
		// The click is queued before the frame, so that frame's OnGUI sees it; the new level loads
		// at the end of the same frame, which is why Player1 already exists.
		Rodar("click 512 474", "frame");
		Assert.NotNull(GameObject.Find("Player1"));
		Exemplo.Carregar("Menu");
		Assert.Contains("Button (462, 604, 100, 40) Sair", Rodar("frame"));
		// (512, 624) falls inside the Sair button: x between 462 and 562 and y between 604 and
		// 644.
		Assert.Contains("Continue?", Rodar("click 512 624", "frame"));
		Rodar("click 582 474", "frame");
		Assert.DoesNotContain("Continue?", Rodar("frame"));
		Assert.Contains("Controls", Rodar("send Menu NavegateTo Controls", "frame"));
		Assert.False(Script<MenuManager>("Menu").titleText.active);
		Assert.Contains("Jogar", Rodar("click 512 674", "frame", "frame"));
		Assert.Contains("extraPaper", Rodar("send Menu NavegateTo Extra", "frame"));
		Assert.Contains("Jogar", Rodar("click 60 30", "frame", "frame"));
		// Sair and then the confirming button are expected to set the quit flag.
		Rodar("click 512 624", "frame", "click 406 474", "frame");
		Assert.True(Application.sair);
	}

	[Fact]
	public void MoedaContaPontoESome()
	{
		Exemplo.Carregar("FlyToWIN");
		Rodar("frame");
		int moedas = GameObject.cena.FindAll(o => o.name == "Moedas").Count;
		// Find returns the first active coin, and the clip name in the output shows the pickup
		// sound played.
		Assert.Contains("som_Moeda", Rodar("trigger Player2 Moedas"));
		Assert.Equal(1, Script<ControleColisao>("Player2").Pontos);
		Assert.Equal(moedas - 1, GameObject.cena.FindAll(o => o.name == "Moedas").Count);
		Assert.NotNull(GameObject.Find("Particula_Moeda(Clone)"));
		// Touching the other player is expected to score nothing.
		Rodar("trigger Player1 Player2");
		Assert.Equal(0, Script<ControleColisao>("Player1").Pontos);
	}

	[Fact]
	public void PlacarPoeQuemTemMaisMoedasEmPrimeiro()
	{
		Exemplo.Carregar("FlyToWIN");
		// With no coins on either side the ranking is expected to list Player1 first.
		Assert.Contains("1º - Player1 | 0 Moedas", Rodar("frame"));
		Assert.Contains("1º - Player2 | 2 Moedas", Rodar("trigger Player2 Moedas", "trigger Player2 Moedas", "frame"));
		ControleMultiPlayer controle = Script<ControleMultiPlayer>("ControleMultiPlayer");
		Assert.Same(controle.Segundo, controle.DesenhaP1);
		// The second player's camera is expected to start just past the middle of the screen.
		Assert.Equal(0.501f, GameObject.Find("CameraP2").camera.rect.x);
	}

	[Fact]
	public void FimDaPartidaMostraVencedorEVoltaAoMenu()
	{
		Exemplo.Carregar("FlyToWIN");
		Rodar("frame");
		// At 15 life a hit, as the collision test expects, seven hits take each player from 100 to
		// -5.
		for (int i = 0; i < 7; i++)
			Rodar("send Player1 Colisor Dir", "send Player2 Colisor Esq");
		string empate = Rodar("frame");
		Assert.Contains("Voltar Menu", empate);
		Assert.DoesNotContain("Ganhou", empate);
		// One extra coin breaks the tie, and player 2's winning image is expected.
		Assert.Contains("J2Ganhou", Rodar("trigger Player2 Moedas", "frame"));
		Rodar("click 512 630", "frame");
		Assert.NotNull(GameObject.Find("Menu"));
	}

	[Fact]
	public void ColisorParaOEixoEVoltaAPosicao()
	{
		Exemplo.Carregar("FlyToWIN");
		Rodar("frame");
		ControlePersonagem p = Script<ControlePersonagem>("Player1");
		string[] direcoes = { "Dir", "Esq", "Cima", "Baixo" };
		for (int i = 0; i < 4; i++)
		{
			// All four flags are set before each hit, so only the flag for that hit's direction
			// should turn false.
			p.MoveDireita = p.MoveEsqrd = p.MoveCima = p.MoveBaixo = true;
			p.transform.position = new Vector3(-90, 20, 5);
			p.rigidbody.velocity = new Vector3(3, 4, 5);
			Rodar("send Player1 Colisor " + direcoes[i]);
			Vector3 pos = p.transform.position;
			Vector3 vel = p.rigidbody.velocity;
			// Dir and Esq are expected to put x back to the player's start of -100 and zero the x
			// speed; Cima and Baixo are expected to put y back to 10 and zero the y speed.
			Assert.Equal(i < 2 ? new Vector3(-100, 20, 5) : new Vector3(-90, 10, 5), pos);
			Assert.Equal(i < 2 ? new Vector3(0, 4, 5) : new Vector3(3, 0, 5), vel);
			Assert.Equal(new[] { i != 0, i != 1, i != 2, i != 3 }, new[] { p.MoveDireita, p.MoveEsqrd, p.MoveCima, p.MoveBaixo });
			// Life is expected to fall by 15 a hit: 85, 70, 55, then 40.
			Assert.Equal(100 - 15 * (i + 1), p.Life);
		}
	}

	[Fact]
	public void ResetPlayerTrazOJogadorDeVolta()
	{
		Exemplo.Carregar("FlyToWIN");
		Rodar("frame");
		ControlePersonagem p = Script<ControlePersonagem>("Player2");
		p.transform.position = new Vector3(210, 3, 40);
		p.Life = -5;
		p.Energia = 20;
		Rodar("send Player2 ResetPlayer");
		// Expected: x back to the start of 200, y back to 10, and z moved ahead by 100, from 40 to
		// 140.
		Assert.Equal(new Vector3(200, 10, 140), p.transform.position);
		Assert.Equal(100, p.Life);
		Assert.Equal(100, p.Energia);
		Assert.True(p.Play);
		Assert.False(p.rigidbody.useGravity);
		Assert.Equal(RigidbodyConstraints.FreezePositionY, p.rigidbody.constraints);
	}

	[Fact]
	public void CriarEspecSorteiaNasFaixasDaPista()
	{
		Exemplo.Carregar("FlyToWIN");
		CriarEspec[] especs = { Script<CriarEspec>("CriarEspec1"), Script<CriarEspec>("CriarEspec2") };
		for (int faixa = -1; faixa <= 1; faixa++)
			foreach (CriarEspec e in especs)
			{
				e.Xrandom = faixa;
				e.Yrandom = faixa;
				e.ConverterPosicao();
				// Lane -1 is expected to map to x 5 left of the spawner and height 15, lane 1 to x
				// 5 right of it and height 5.
				Assert.Equal(e.transform.position.x + 5 * faixa, e.Xrandom);
				Assert.Equal(10 - 5 * faixa, e.Yrandom);
			}
		Rodar("frame");
		int criados = GameObject.cena.Count;
		// The frame after the first is expected to create nothing more.
		Rodar("frame");
		Assert.Equal(criados, GameObject.cena.Count);
		foreach (CriarEspec e in especs)
		{
			foreach (GameObject item in new[] { e.AuxEnergia, e.AuxImortal, e.AuxEnergiaExtra })
				if (item != null)
				{
					Assert.InRange(item.transform.position.z - e.transform.position.z, 5, 50);
					Assert.Contains(item.transform.position.x - e.transform.position.x, new float[] { -5, 0, 5 });
					Assert.Contains(item.transform.position.y, new float[] { 5, 10, 15 });
				}
			// Once each spawner runs DestruirObjeto, no clone should be left in the scene.
			Rodar("send " + e.gameObject.name + " DestruirObjeto");
		}
		Assert.DoesNotContain(GameObject.cena, o => o.name.EndsWith("(Clone)"));
	}

	[Fact]
	public void MoveFsicaAndaGiraEAtira()
	{
		Exemplo.Carregar("Fisica");
		MoveFsica m = Script<MoveFsica>("Jogador");
		Rodar("axis Vertical 1", "frame 10", "axis Vertical 0", "axis Mouse X 1", "frame");
		// Vertical held at 1 for ten frames is expected to give a z speed of 10.
		Assert.Equal(10, m.rigidbody.velocity.z, 3);
		Assert.True(m.transform.position.z > 0);
		// One frame with Mouse X at 1 is expected to turn 90 times 0.02, which is 1.8 degrees.
		Assert.Equal(90 * 0.02f, m.transform.eulerAngles.y, 3);
		Rodar("axis Mouse X 0", "mouse 0", "frame", "mouse 1", "key l", "frame 2");
		// The original ball plus one fired copy.
		Assert.Equal(2, GameObject.cena.FindAll(o => o.name == "Bola").Count);
		GameObject novo = GameObject.Find("Novo");
		Assert.Same(m.mat_novo, novo.renderer.material);
		Assert.True(novo.rigidbody.velocity.z > 0);
		Assert.False(m.lanterna.enabled);
		// The extra FixedUpdate sent here means a second ball is fired alongside the frames'
		// calls.
		Rodar("mouse 0", "send Jogador FixedUpdate", "frame 2");
		Assert.Equal(3, GameObject.cena.FindAll(o => o.name == "Bola").Count);
	}

	[Fact]
	public void MoveFsicaCarregaEAtiraABola()
	{
		Exemplo.Carregar("Fisica");
		GameObject bola = GameObject.Find("Bola");
		MoveFsica m = Script<MoveFsica>("Jogador");
		Rodar("collide Jogador Bola", "frame 3");
		// After the collision the carried ball is expected to sit on the helper point.
		Assert.Equal(m.obj_posaux.transform.position, bola.transform.position);
		Rodar("mouse 0", "frame 2");
		Assert.False(m.carregando);
		Assert.Equal(new Vector3(0, 8, 10), bola.rigidbody.velocity);
	}

	[Fact]
	public void MoveFsicaBonusBombaSalaEPortais()
	{
		Exemplo.Carregar("Fisica");
		MoveFsica m = Script<MoveFsica>("Jogador");
		Rodar("frame", "collide Jogador Bonus", "collide Jogador Bomba");
		Assert.Equal(10, m.pontos);
		// The bomb is expected to throw the player back and up, to (0, 10, -8).
		Assert.Equal(new Vector3(0, 10, -8), m.rigidbody.velocity);
		Assert.Null(GameObject.Find("Bonus"));
		Assert.Null(GameObject.Find("Bomba"));
		Rodar("trigger Jogador Sala");
		Assert.Equal(m.cor_verde, m.sol.color);
		Rodar("trigger Jogador Sala stay");
		// Staying in the room is expected to set the upward speed to 10.
		Assert.Equal(10, m.rigidbody.velocity.y);
		m.rigidbody.velocity = Vector3.zero;
		Rodar("trigger Jogador Sala stay", "trigger Jogador Sala exit");
		// With the speed zeroed first, stay and then exit are expected to leave an upward speed of
		// 1.
		Assert.Equal(1, m.rigidbody.velocity.y);
		Assert.Equal(Color.white, m.sol.color);
		Rodar("trigger Jogador Portal");
		Assert.Equal(new Vector3(-24, 3, 36), m.transform.position);
		Rodar("trigger Jogador Portal2");
		Assert.Equal(new Vector3(24, 3, -38), m.transform.position);
		Assert.Equal(270, m.transform.eulerAngles.y);
	}

	[Fact]
	public void RoboVaiEVolta()
	{
		Exemplo.Carregar("Fisica");
		Robo0 robo = Script<Robo0>("Robo");
		// Up to 1000 frames per leg, so a robot that never changes state fails the range check
		// instead of hanging the run.
		for (int i = 0; i < 1000 && robo.estado == 1; i++)
			Rodar("frame");
		Assert.InRange(robo.transform.position.x, 9.9f, 10.1f);
		for (int i = 0; i < 1000 && robo.estado == 2; i++)
			Rodar("frame");
		Assert.InRange(robo.transform.position.x, -10.1f, -9.9f);
	}
}
