#if UNITY_5 || UNITY_2017_1_OR_NEWER
using UnityEngine.SceneManagement;
#endif

public class PellalioLocalizedStrings : UnityEngine.MonoBehaviour
{
    void Start()
    {
        
    }
    void Update()
    {
        
    }
    public static string getBallChallengeText(int index)
    {
        string languageCode = TinyLocalization.LocalizationManager.Instance.CurrentLanguage.code;
        // indices from 1000 on are mission challenges
        if(index >= 1000)
		{
            return getMissionBallChallenge(index, languageCode);
        }
        if (languageCode == "zh")
        {
            //chinese
            return getChallengeTextForChinese(index);
        }
        else if (languageCode == "de")
        {
            //German
            return getChallengeTextGerman(index);
        }
        else if (languageCode == "it")
        {
            return getChallengeTextItalian(index);
        }
        else if (languageCode == "ja")
        {
            return getChallengeTextJapan(index);
        }
        else if (languageCode == "pt")
        {
            return getChallengeTextPurtogues(index);
        }
        else if (languageCode == "es")
        {
            return getChallengeTextSpanish(index);
        }
        else if (languageCode == "ru")
        {
            return getChallengeTextRussian(index);
        }
        else if (languageCode == "fr")
        {
            return getChallengeTextFrance(index);
        }
        return getChallengeText(index);
    }
    
    public static string getMissionBallChallenge(int index, string languageCode)
    {
        int numberOfTimes = (index - 1000 + 1) * 3;
        if (languageCode == "zh")
        {
            //chinese;
            return "完成" + numberOfTimes + "个任务";
        }
        else if(languageCode == "de")
		{
            //German
            return "Beende " + numberOfTimes + " Missionen";
        }
		else if (languageCode == "it")
		{
            //italian
            return "Completa " + numberOfTimes + " missioni";
        }
		else if (languageCode == "ja")
		{
            //Japan
            return "完全な" + numberOfTimes + "つの使命";
        }
		else if (languageCode == "pt")
		{
            //Portugal
            return "Conclui " + numberOfTimes + " missões ";
        }
        else if (languageCode == "es")
        {
            //spain
            return "Completa " + numberOfTimes + " misiones ";
        }
        else if (languageCode == "ru")
        {
            //russia
            return "Пройдите " + numberOfTimes + " миссий ";
        }
        else if (languageCode == "fr")
        {
            //fr
            return "compléter " + numberOfTimes + " Missions ";
        }
        return "Complete " + numberOfTimes + " Missions ";
    }

    public static string getChallengeText(int index)
    {
        string[] texts = new string[] {
            "Score \nat least 10 Points","Score \nat least 50 Points", "Score \nat least 100 Points", "Score \nat least 150 Points"
            ,"Score \nat least 200 Points", "Score \nat least 250 Points", "Score \nat least 300 Points", "Complete 5 Levels","Complete 10 Levels"
            , "Complete 15 Levels", "Complete 20 Levels", "Complete 25 Levels", "Complete 30 Levels", "Complete 35 Levels", "Complete 40 Levels"
            , "Complete 45 Levels", "Complete 50 Levels", "Watch a video", "Collect at least\n5 Gems in one round", "Collect at least\n10 Gems in one round"
            , "Collect at least\n20 Gems in one round", "Collect at least\n25 Gems in one round", "Beat own high score\n5 times", "Beat own high score\n10 times"
            , "Die \nexactly at 99 score", "Die \nexactly at 21 score", "Die \nexactly at 47 score", "Die \nexactly at 72 score"
            , "Score at least 50 \nin 2nd chance", "Score at least 30 \nin 2nd chance", "Unlock \nat least 2 Vortex Skins", "Unlock \nat least 4 Vortex Skins", "Unlock \nall the Vortex Skins"
            ,"Spend 5000 gems", "Collect/earn \n1000 gems in total", "Collect/earn \n2000 gems in total","Spin wheel 5 times \nin single game session", "Spin wheel 10 times \nin single game session", "Spin wheel 50 times "
            , "Score 20 without \ncollecting gems \nin a single round", "Score 30 without \ncollecting gems \nin a single round", "Score 50 without \ncollecting gems \nin a single round", "Score 100 without \ncollecting gems \nin a single round"
            , "Play at least 10 rounds\nin single game session", "Play at least 20 rounds\nin single game session", "Play at least 35 rounds\nin single game session", "Play at least 50 rounds\nin single game session"
            , "Play \nat least 50 rounds", "Play \nat least 100 rounds", "Play \nat least 200 rounds", "Play \nat least 400 rounds"};
        if (index < texts.Length)
        {
            return texts[index];
        }
        return string.Empty;
    }
    
    public static string getChallengeTextFrance(int index)
    {
       
        string[] textsForFrance = new string[] {
            "Marquer au moins 10 points","Marquer au moins 50 points", "Marquer au moins 100 points", "Marquer au moins 150 points"
            ,"Marquer au moins 200 points", "Marquer au moins 250 points", "Marquer au moins 300 points", "Achever 5 niveaux","Achever 10 niveaux"
            , "Achever 15 niveaux", "Achever 20 niveaux", "Achever 25 niveaux", "Achever 30 niveaux", "Achever 35 niveaux", "Achever 40 niveaux"
            , "Achever 45 niveaux", "Achever 50 niveaux", "Voir une vidéo", "Récupérer au moins 5 gemmes en un tour", "Récupérer au moins 10 gemmes en un tour"
            , "Récupérer au moins 20 gemmes en un tour", "Récupérer au moins 25 gemmes en un tour", "Améliorer 5 fois votre score", "Améliorer 10 fois votre score"
            , "Mourir avec un score de 99", "Mourir avec un score de 21", "Mourir avec un score de 47", "Mourir avec un score de 72"
            , "Marquer au moins 50 points en 2e chance", "Marquer au moins 30 points en 2e chance", "Débloquer au moins 2 skins Tube", "Débloquer au moins 4 skins Tube", "Débloquer toutes les skins Tube"
            ,"Dépenser 5000 gemmes", "Récupérer/gagner 1000 gemmes", "Récupérer/gagner 2000 gemmes","Faire tourner 5 fois la roue dans une même session", "Faire tourner 10 fois la roue dans une même session", "Faire tourner la roue 50 fois"
            , "Marquer 20 points en un tour sans récolter de gemmes", "Marquer 30 points en un tour sans récolter de gemmes", "Marquer 50 points en un tour sans récolter de gemmes", "Marquer 100 points en un tour sans récolter de gemmes"
            , "Jouer au moins 10 tours dans une même session", "Jouer au moins 20 tours dans une même session", "Jouer au moins 35 tours dans une même session", "Jouer au moins 50 tours dans une même session"
            , "Jouer au moins 50 tours", "Jouer au moins 100 tours", "Jouer au moins 200 tours", "Jouer au moins 400 tours"};
        if (index < textsForFrance.Length)
        {
            return textsForFrance[index];
        }
        return string.Empty;
    }
    public static string getChallengeTextRussian(int index)
    {

        string[] textsForGerman = new string[] {
            "Наберите 10 очков","Наберите 50 очков", "Наберите 100 очков", "Наберите 150 очков"
            ,"Наберите 200 очков", "Наберите 250 очков", "Наберите 300 очков", "Пройдите 5 уровней","Пройдите 10 уровней"
            , "Пройдите 15 уровней", "Пройдите 20 уровней", "Пройдите 25 уровней", "Пройдите 30 уровней", "Пройдите 35 уровней", "Пройдите 40 уровней"
            , "Пройдите 45 уровней", "Пройдите 50 уровней", "Посмотрите рекламный ролик", "Соберите 5 алмазов за один раунд", "Соберите 10 алмазов за один раунд"
            , "Соберите 20 алмазов за один раунд", "Соберите 25 алмазов за один раунд", "Побейте собственный рекорд 5 раз", "Побейте собственный рекорд 10 раз"
            , "Умрите, набрав ровно 99 очко", "Умрите, набрав ровно 21 очко", "Умрите, набрав ровно 47 очко", "Умрите, набрав ровно 72 очко"
            , "Наберите 50 очков в режиме «Второй шанс»", "Наберите 30 очков в режиме «Второй шанс»", "Откройте 2 стиля Vortex", "Откройте 4 стиля Vortex", "Откройте все стили Vortex"
            ,"Потратьте 5000 алмазов", "Соберите или заработайте 1000 алмазов", "Соберите или заработайте 2000 алмазов" ,"Испытайте удачу 5 раз за одну игру", "Испытайте удачу 10 раз за одну игру", "Испытайте удачу 50 раз"
            , "Наберите 20 очков за один раунд, не собирая алмазов", "Наберите 30 очков за один раунд, не собирая алмазов", "Наберите 50 очков за один раунд, не собирая алмазов", "Наберите 100 очков за один раунд, не собирая алмазов"
            , "Пройдите 10 раундов за одну игру", "Пройдите 20 раундов за одну игру", "Пройдите 35 раундов за одну игру", "Пройдите 50 раундов за одну игру"
            , "Пройдите 50 раундов", "Пройдите 100 раундов", "Пройдите 200 раундов", "Пройдите 400 раундов"};
        if (index < textsForGerman.Length)
        {
            return textsForGerman[index];
        }
        return string.Empty;
    }
    public static string getChallengeTextSpanish(int index)
    {

        string[] textForSpanish = new string[] {
            "Consigue al menos 10 puntos","Consigue al menos 50 puntos", "Consigue al menos 100 puntos", "Consigue al menos 150 puntos"
            ,"Consigue al menos 200 puntos", "Consigue al menos 250 puntos", "Consigue al menos 300 puntos", "Completa 5 niveles","Completa 10 niveles"
            , "Completa 15 niveles", "Completa 20 niveles", "Completa 25 niveles", "Completa 30 niveles", "Completa 35 niveles", "Completa 40 niveles"
            , "Completa 45 niveles", "Completa 50 niveles", "Ve un anuncio", "Consigue al menos 5 gemas en una ronda", "Consigue al menos 10 gemas en una ronda"
            , "Consigue al menos 20 gemas en una ronda", "Consigue al menos 25 gemas en una ronda", "Bate tu récord 5 veces", "Bate tu récord 10 veces"
            , "Muere con una puntuación de 99", "Muere con una puntuación de 21", "Muere con una puntuación de 47", "Muere con una puntuación de 72"
            , "Consigue al menos 50 puntos en la 2.ª oportunidad", "Consigue al menos 30 puntos en la 2.ª oportunidad", "Desbloquea al menos 2 diseños de vórtice", "Desbloquea al menos 4 diseños de vórtice", "Desbloquea todos los diseños de vórtice"
            ,"Gasta 5000 gemas", "Consigue 1000 gemas en total", "Consigue 2000 gemas en total" ,"Gira la ruleta 5 veces en un sesión", "Gira la ruleta 10 veces en un sesión", "Gira la ruleta 50 veces"
            , "Marca 20 sin conseguir gemas en una ronda", "Marca 30 sin conseguir gemas en una ronda", "Marca 50 sin conseguir gemas en una ronda", "Marca 100 sin conseguir gemas en una ronda"
            , "Juega 10 rondas en una sola sesión de juego", "Juega 20 rondas en una sola sesión de juego", "Juega 35 rondas en una sola sesión de juego", "Juega 50 rondas en una sola sesión de juego"
            ,"Juega al menos 50 rondas", "Juega al menos 100 rondas", "Juega al menos 200 rondas", "Juega al menos 400 rondas"};
        if (index < textForSpanish.Length)
        {
            return textForSpanish[index];
        }
        return string.Empty;
    }

    public static string getChallengeTextPurtogues(int index)
    {

        string[] arreyForPurtogues = new string[] {
            "Obtém, pelo menos, 10 pontos","Obtém, pelo menos, 50 pontos", "Obtém, pelo menos, 100 pontos", "Obtém, pelo menos, 150 pontos"
            ,"Obtém, pelo menos, 200 pontos", "Obtém, pelo menos, 250 pontos", "Obtém, pelo menos, 300 pontos", "Conclui 5 níveis","Conclui 10 níveis"
            , "Conclui 15 níveis", "Conclui 20 níveis", "Conclui 25 níveis", "Conclui 30 níveis", "Conclui 35 níveis", "Conclui 40 níveis"
            , "Conclui 45 níveis", "Conclui 50 níveis", "Vê um vídeo", "Recolhe, pelo menos, 5 joias numa ronda", "Recolhe, pelo menos, 10 joias numa ronda"
            , "Recolhe, pelo menos, 20 joias numa ronda", "Recolhe, pelo menos, 25 joias numa ronda", "Supera 5 vezes o teu recorde anterior", "Supera 10 vezes o teu recorde anterior"
            , "Morre quando tiveres exatamente 99 pontos", "Morre quando tiveres exatamente 21 pontos", "Morre quando tiveres exatamente 47 pontos", "Morre quando tiveres exatamente 72 pontos"
            , "Obtém, pelo menos, 50 pontos na segunda tentativa", "Obtém, pelo menos, 30 pontos na segunda tentativa", "Desbloqueia, pelo menos, 2 máscaras Vortex", "Desbloqueia, pelo menos, 4 máscaras Vortex", "Desbloqueia todas as máscaras Vortex"
            ,"Gasta 5.000 joias", "Obtém um total de 1000 joias", "Obtém um total de 2000 joias","Faz 5 rodadas numa única sessão de jogo", "Faz 10 rodadas numa única sessão de jogo", "Faz 50 rodadas"
            , "Faz 20 pontos numa única ronda sem recolher joias", "Faz 30 pontos numa única ronda sem recolher joias", "Faz 50 pontos numa única ronda sem recolher joias", "Faz 100 pontos numa única ronda sem recolher joias"
            , "Joga, pelo menos, 10 rondas numa única sessão de jogo", "Joga, pelo menos, 20 rondas numa única sessão de jogo", "Joga, pelo menos, 35 rondas numa única sessão de jogo", "Joga, pelo menos, 50 rondas numa única sessão de jogo"
            ,"Joga, pelo menos, 50 rondas", "Joga, pelo menos, 100 rondas", "Joga, pelo menos, 200 rondas", "Joga, pelo menos, 400 rondas"};
        if (index < arreyForPurtogues.Length)
        {
            return arreyForPurtogues[index];
        }
        return string.Empty;
    }

    public static string getChallengeTextJapan(int index)
    {
         
        string[] arreyForJapan = new string[] {
            "10点以上獲得しよう","50点以上獲得しよう", "100点以上獲得しよう", "150点以上獲得しよう"
            ,"200点以上獲得しよう", "250点以上獲得しよう", "300点以上獲得しよう", "ステージを5つクリアしよう","ステージを10つクリアしよう"
            , "ステージを15つクリアしよう", "ステージを20つクリアしよう", "ステージを25つクリアしよう", "ステージを30つクリアしよう", "ステージを35つクリアしよう", "ステージを40つクリアしよう"
            , "ステージを45つクリアしよう", "ステージを50つクリアしよう", "動画を見よう", "1ラウンドでジェムを5個以上収集しよう", "1ラウンドでジェムを10個以上収集しよう"
            , "1ラウンドでジェムを20個以上収集しよう", "1ラウンドでジェムを25個以上収集しよう", "ハイスコアを5回更新しよう", "ハイスコアを10回更新しよう"
            , "99点ピッタリで敗北しよう", "21点ピッタリで敗北しよう", "47点ピッタリで敗北しよう", "72点ピッタリで敗北しよう"
            , "セカンドチャンスで50点以上獲得しよう", "セカンドチャンスで30点以上獲得しよう", "ボルテックススキンを2つ以上ロック解除しよう", "ボルテックススキンを4つ以上ロック解除しよう", "すべてのボルテックススキンをロック解除しよう"
            ,"ジェムを5000個以上使おう", "ジェムを合計1000個集めるか獲得しよう", "ジェムを合計2000個集めるか獲得しよう","1回のゲームでホイールを5回まわそう", "1回のゲームでホイールを10回まわそう", "ホイールを50回まわそう"
            , "1ラウンドでジェムを収集せずに20点獲得しよう", "1ラウンドでジェムを収集せずに30点獲得しよう", "1ラウンドでジェムを収集せずに50点獲得しよう", "1ラウンドでジェムを収集せずに100点獲得しよう"
            , "1回のゲームで10ラウンド以上プレイしよう", "1回のゲームで20ラウンド以上プレイしよう", "1回のゲームで35ラウンド以上プレイしよう", "1回のゲームで50ラウンド以上プレイしよう"
            ,"50ラウンド以上プレイしよう", "100ラウンド以上プレイしよう", "200ラウンド以上プレイしよう", "400ラウンド以上プレイしよう"};
        if (index < arreyForJapan.Length)
        {
            return arreyForJapan[index];
        }
        return string.Empty;
    }

    public static string getChallengeTextItalian(int index)
    {

        string[] textForItalian = new string[] {
            "Segna almeno 10 punti","Segna almeno 50 punti", "Segna almeno 100 punti", "Segna almeno 150 punti"
            ,"Segna almeno 200 punti", "Segna almeno 250 punti", "Segna almeno 300 punti", "Completa 5 livelli","Completa 10 livelli"
            , "Completa 15 livelli", "Completa 20 livelli", "Completa 25 livelli", "Completa 30 livelli", "Completa 35 livelli", "Completa 40 livelli"
            , "Completa 45 livelli", "Completa 50 livelli", "Guarda un video", "Raccogli almeno 5 gemme in un round", "Raccogli almeno 10 gemme in un round"
            , "Raccogli almeno 20 gemme in un round", "Raccogli almeno 25 gemme in un round", "Batti il tuo punteggio migliore 5 volte", "Batti il tuo punteggio migliore 10 volte"
            , "Muori con un punteggio di esattamente 99", "Muori con un punteggio di esattamente 21", "Muori con un punteggio di esattamente 47", "Muori con un punteggio di esattamente 72"
            , "Segna almeno 50 punti con una 2ª occasione", "Segna almeno 30 punti con una 2ª occasione", "Sblocca almeno 2 skin Vortex", "Sblocca almeno 4 skin Vortex", "Sblocca tutte le skin Vortex"
            ,"Spendi 5000 gemme", "Raccogli/guadagna 1000 gemme in totale", "Raccogli/guadagna 2000 gemme in totale" ,"Gira la ruota 5 volte in una sessione di gioco", "Gira la ruota 10 volte in una sessione di gioco", "Gira la ruota 50 volte"
            , "Segna 20 senza raccogliere gemme in un solo round", "Segna 30 senza raccogliere gemme in un solo round", "Segna 50 senza raccogliere gemme in un solo round", "Segna 100 senza raccogliere gemme in un solo round"
            , "Gioca almeno 10 round in una sessione di gioco", "Gioca almeno 20 round in una sessione di gioco", "Gioca almeno 35 round in una sessione di gioco", "Gioca almeno 50 round in una sessione di gioco"
            ,"Gioca almeno 50 round", "Gioca almeno 100 round", "Gioca almeno 200 round", "Gioca almeno 400 round"};
        if (index < textForItalian.Length)
        {
            return textForItalian[index];
        }
        return string.Empty;
    }

    public static string getChallengeTextGerman(int index)
    {

        string[] textForGerman = new string[] {
            "Erziele mindestens 10 Punkte","Erziele mindestens 50 Punkte", "Erziele mindestens 100 Punkte", "Erziele mindestens 150 Punkte"
            ,"Erziele mindestens 200 Punkte", "Erziele mindestens 250 Punkte", "Erziele mindestens 300 Punkte", "Schließe 5 Level ab","Schließe 10 Level ab"
            , "Schließe 15 Level ab", "Schließe 20 Level ab", "Schließe 25 Level ab", "Schließe 30 Level ab", "Schließe 35 Level ab", "Schließe 40 Level ab"
            , "Schließe 45 Level ab", "Schließe 50 Level ab", "Sieh dir eine Werbung an", "Sammle mindestens 5 Edelsteine in einer Runde", "Sammle mindestens 10 Edelsteine in einer Runde"
            , "Sammle mindestens 20 Edelsteine in einer Runde", "Sammle mindestens 25 Edelsteine in einer Runde", "Überbiete deine eigene Höchstpunktzahl 5-mal", "Überbiete deine eigene Höchstpunktzahl 10-mal"
            , "Stirb mit genau 99 Punkten", "Stirb mit genau 21 Punkten", "Stirb mit genau 47 Punkten", "Stirb mit genau 72 Punkten"
            , "Erziele mindestens 50 Punkte mit der Zweiten Chance", "Erziele mindestens 30 Punkte mit der Zweiten Chance", "Schalte mindestens 2 Tunnel-Skins frei", "Schalte mindestens 4 Tunnel-Skins frei", "Schalte alle Tunnel-Skins frei"
            ,"Gib 5000 Edelsteine aus", "Sammle/verdiene insgesamt 1000 Edelsteine", "Sammle/verdiene insgesamt 2000 Edelsteine" ,"Drehe in einer einzigen Spielesitzung 5-mal das Rad", "Drehe in einer einzigen Spielesitzung 10-mal das Rad", "Drehe 50-mal das Rad"
            , "Erziele in einer Runde 20 Punkte ohne Edelsteine einzusammeln", "Erziele in einer Runde 30 Punkte ohne Edelsteine einzusammeln", "Erziele in einer Runde 50 Punkte ohne Edelsteine einzusammeln", "Erziele in einer Runde 100 Punkte ohne Edelsteine einzusammeln"
            , "Spiele mindestens 10 Runden in einer einzigen Spielesitzung", "Spiele mindestens 20 Runden in einer einzigen Spielesitzung", "Spiele mindestens 35 Runden in einer einzigen Spielesitzung", "Spiele mindestens 50 Runden in einer einzigen Spielesitzung"
            ,"Spiele mindestens 50 Runden", "Spiele mindestens 100 Runden", "Spiele mindestens 200 Runden", "Spiele mindestens 400 Runden"};
        if(index < textForGerman.Length)
        {
            return textForGerman[index];
        }
        return string.Empty;
    }
    public static string getChallengeTextForChinese(int index)
    {

        string[] textForChinese = new string[] {
            "获得至少10分","获得至少50分", "获得至少100分", "获得至少150分"
            ,"获得至少200分", "获得至少250分", "获得至少300分", "完成5个关卡","完成10个关卡"
            , "完成15个关卡", "完成20个关卡", "完成25个关卡", "完成30个关卡", "完成35个关卡", "完成40个关卡"
            , "完成45个关卡", "完成50个关卡", "看一段视频", "在一回合中收集至少5个宝石", "在一回合中收集至少10个宝石"
            , "在一回合中收集至少20个宝石", "在一回合中收集至少25个宝石", "打破自己创造的最高分记录5次", "打破自己创造的最高分记录10次"
            , "正好在分数是99时死亡", "正好在分数是21时死亡", "正好在分数是47时死亡", "正好在分数是72时死亡"
            , "使用第二次机会后至少获得50分", "使用第二次机会后至少获得30分", "解锁至少2个涡旋皮肤", "解锁至少4个涡旋皮肤", "解锁所有涡旋皮肤"
            ,"花费5000宝石", "总共收集/获得1000宝石", "总共收集/获得2000宝石" ,"在一次游戏中转转盘5次", "在一次游戏中转转盘10次", "转转盘50次"
            , "在一回合中不收集任何宝石并获得20分", "在一回合中不收集任何宝石并获得30分", "在一回合中不收集任何宝石并获得50分", "在一回合中不收集任何宝石并获得100分"
            , "在一次游戏中完成10个回合", "在一次游戏中完成20个回合", "在一次游戏中完成35个回合", "在一次游戏中完成50个回合"
            ,"玩至少50个回合", "玩至少100个回合", "玩至少200个回合", "玩至少400个回合"};

        if (index < textForChinese.Length)
        {
            return textForChinese[index];
        }
        return string.Empty;
    }
}
