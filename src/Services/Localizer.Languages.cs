/*
 * Declares, as compile-time constants, the language codes that the language picker's items carry
 * and ten translation tables: Russian, Spanish, Thai, Italian, French, Turkish, Polish,
 * Portuguese, Persian and Simplified Chinese. Each table is one raw string. Its rows pair an
 * English interface text with that language's wording, grouped under '#' section headings. Nothing
 * in the class runs code here; everything is data fixed at build time. The tables depend on each
 * other only through their shared row list and order. Each one spans 389 lines between its
 * delimiters: ten '#' headings and 379 rows. A row added to one table has to be added to all ten
 * at the same place.
 */
namespace AmericasLauncher.Services;

/// <summary>
/// The language codes that LanguageBox's items carry as Tag, and one table per language:
/// 'English ||| translation' rows, '#' comments, {0} (any text) and {n0} (digits) placeholders.
/// </summary>
public static partial class Localizer
{
	/// <summary>
	/// English is the only code with no table of its own in this class. The left column of every
	/// table below is already the English text. Like every const here, the value is copied into
	/// each site that uses it when that site is compiled.
	/// </summary>
	public const string English = "en";
	/// <summary>
	/// Russian code, paired by name with RuData, whose rows use the 'English ||| translation'
	/// layout shared by all tables. The code is the two-letter ISO 639-1 form, like all the others
	/// except SimplifiedChineseRegion.
	/// </summary>
	public const string Russian = "ru";
	/// <summary>
	/// Spanish code, paired by name with EsData.
	/// </summary>
	public const string Spanish = "es";
	/// <summary>
	/// Thai code, paired by name with ThData. Thai writing puts no spaces between words, so
	/// ThData's translations run words together and mostly drop sentence-final periods.
	/// </summary>
	public const string Thai = "th";
	/// <summary>
	/// Italian code, paired by name with ItData. Several Italian rows keep the English word
	/// unchanged, such as Home, OK and Menu.
	/// </summary>
	public const string Italian = "it";
	/// <summary>
	/// French code, paired by name with FrData. Its translations follow French spacing, with a
	/// space before ':' and '%'.
	/// </summary>
	public const string French = "fr";
	/// <summary>
	/// Turkish code, paired by name with TrData. Under tr-TR culture rules, upper-casing 'i' gives
	/// 'İ' rather than 'I'. Any culture-aware, case-insensitive comparison of these codes or of
	/// English table text behaves differently while that culture is current; ordinal or invariant
	/// comparisons do not.
	/// </summary>
	public const string Turkish = "tr";
	/// <summary>
	/// Polish code, paired by name with PlData.
	/// </summary>
	public const string Polish = "pl";
	/// <summary>
	/// Portuguese code, paired by name with PtData. It is the bare language code with no region,
	/// although PtData's wording follows Brazilian usage, such as Salvar, arquivo and Tela cheia.
	/// </summary>
	public const string Portuguese = "pt";
	/// <summary>
	/// Persian code, paired by name with FaData. Persian is written right to left, while the
	/// placeholders and Latin names inside its rows run left to right.
	/// </summary>
	public const string Persian = "fa";
	/// <summary>
	/// Simplified Chinese as a bare language code, paired by name with ZhData.
	/// </summary>
	public const string SimplifiedChinese = "zh";
	/// <summary>
	/// The only code carrying a region subtag, in the BCP 47 and .NET culture-name form
	/// language-region. It sits beside SimplifiedChinese, and ZhData is the only Chinese table
	/// declared here.
	/// </summary>
	public const string SimplifiedChineseRegion = "zh-CN";

	// Every table holds the same rows in the same order. Patterns are tried in row order (Persian
	// and Thai sort them by literal length first), so a pattern stands above a shorter one that
	// would also fit its text, such as "Installed: {0}" below "Installed: {0} (up to date).".
	internal const string RuData = """
		# Navigation and captions
		Home ||| Главная
		Launch ||| Запуск
		Saves ||| Сохранения
		Mods ||| Моды
		Release Notes ||| Примечания к выпуску
		Port Status ||| Статус портов
		Settings ||| Настройки
		Language ||| Язык
		Install ||| Установить
		Install / Update ||| Установить / Обновить
		⚙  Build ||| ⚙  Собрать
		Build ||| Собрать
		Update Source ||| Обновить исходники
		Update ||| Обновить
		Install last ||| Установить последнюю
		Install old ||| Установить старую
		Check ||| Проверить
		Check for updates ||| Проверить обновления
		Play ||| Играть
		Stop ||| Остановить
		Send ||| Отправить
		Open ||| Открыть
		Refresh ||| Обновить список
		Clear ||| Очистить
		Delete ||| Удалить
		Save ||| Сохранить
		Browse... ||| Обзор...
		Reset ||| Сбросить
		Releases ||| Выпуски
		Change Settings ||| Изменить настройки
		Game Folder ||| Папка игры
		Game Exe ||| Exe игры
		Custom Runners ||| Свои раннеры
		Runners ||| Раннеры
		Storage ||| Хранилище
		Close ||| Закрыть
		Cancel ||| Отмена
		OK ||| ОК
		Error ||| Ошибка
		Open folder ||| Открыть папку
		Update Now ||| Обновить сейчас
		Open Release ||| Открыть выпуск
		■  Stop Game ||| ■  Остановить игру
		▶  Launch Game ||| ▶  Запустить игру
		Auto Update: ON ||| Автообновление: ВКЛ
		Auto Update: OFF ||| Автообновление: ВЫКЛ
		Discord RPC: ON ||| Discord RPC: ВКЛ
		Discord RPC: OFF ||| Discord RPC: ВЫКЛ
		Show Pre-launch Tips: ON ||| Советы перед запуском: ВКЛ
		Show Pre-launch Tips: OFF ||| Советы перед запуском: ВЫКЛ
		Review Before Build: ON ||| Проверка перед сборкой: ВКЛ
		Review Before Build: OFF ||| Проверка перед сборкой: ВЫКЛ
		(installed) ||| (установлено)
		(experimental) ||| (экспериментально)
		{0}  (installed) ||| {0}  (установлено)
		{0}  (experimental) ||| {0}  (экспериментально)
		{0}  (newest) ||| {0}  (новейшая)
		# Key bindings window
		Key bindings ||| Назначение клавиш
		Mouse and keyboard ||| Мышь и клавиатура
		Sensitivity ||| Чувствительность
		Move up ||| Вверх
		Move down ||| Вниз
		Move left ||| Влево
		Move right ||| Вправо
		Right trigger (RT) ||| Правый триггер (RT)
		Left trigger (LT) ||| Левый триггер (LT)
		Left bumper (LB) ||| Левый бампер (LB)
		Right bumper (RB) ||| Правый бампер (RB)
		Left stick click (LS) ||| Нажатие левого стика (LS)
		Right stick click (RS) ||| Нажатие правого стика (RS)
		Menu ||| Меню
		View ||| Просмотр
		D-pad up ||| Крестовина вверх
		D-pad down ||| Крестовина вниз
		D-pad left ||| Крестовина влево
		D-pad right ||| Крестовина вправо
		Turn on "Mouse and keyboard" and save. In the game, press F1 > Key bindings (mouse and keyboard) to change the keys. They are saved in bindings.ini in {0}. ||| Включите «Мышь и клавиатура» и сохраните. В игре нажмите F1 > Назначение клавиш (мышь и клавиатура), чтобы изменить клавиши. Они хранятся в bindings.ini в {0}.
		# Combo items
		Off ||| Выкл.
		On ||| Вкл.
		Auto ||| Авто
		Default ||| По умолчанию
		Full ||| Полное
		Half ||| Половинное
		No cap ||| Без ограничения
		On + Boost ||| Вкл. + Boost
		Preset {0} ||| Пресет {0}
		Quality ||| Качество
		Balanced ||| Баланс
		Performance ||| Производительность
		Ultra Performance ||| Ультрапроизводительность
		Normal ||| Обычный
		Above normal ||| Выше обычного
		High ||| Высокий
		1080p class: Series S (lightest) ||| Класс 1080p: Series S (самый лёгкий)
		1440p: Series X (tested) ||| 1440p: Series X (проверено)
		4K: Series X profile ||| 4K: профиль Series X
		Fullscreen (borderless) ||| Полный экран (без рамки)
		Borderless window ||| Окно без рамки
		Window with a title bar ||| Окно с заголовком
		30 fps (the title's own) ||| 30 fps (родные для игры)
		60 fps (experimental) ||| 60 fps (экспериментально)
		Detail on demand ||| Детали по требованию
		All detail loaded ||| Все детали загружены
		Profile {n0} ||| Профиль {n0}
		# File and folder pickers
		Select the game folder ||| Выберите папку игры
		Select the game exe (Game.exe) ||| Выберите exe игры (Game.exe)
		Game executable (*.exe) ||| Исполняемый файл игры (*.exe)
		All files ||| Все файлы
		Choose the folder with your game files and exe ||| Выберите папку с файлами игры и exe
		Choose the {0} you added yourself ||| Выберите {0}, добавленный вами
		Game exe (game_scarlett_master.exe) ||| Exe игры (game_scarlett_master.exe)
		Streamline folder (bin\x64) ||| Папка Streamline (bin\x64)
		# Dialogs
		Before you launch ||| Перед запуском
		Don't show this again ||| Больше не показывать
		Before the game starts: ||| Перед запуском игры:
		• The Pipeline option no longer exists. The game already collects its cache while you play. By the second or third time you play, the pipelines are built. ||| • Опции Pipeline больше нет. Игра сама собирает кэш во время игры. Ко второму или третьему запуску конвейеры будут собраны.
		• The Xbox Series S / X option does not work with some runners. If you get a black screen or a crash, try the other Xbox Series version. ||| • Опция Xbox Series S / X работает не со всеми раннерами. Если видите чёрный экран или вылет, попробуйте другую версию Xbox Series.
		• Using each runner's recommended settings is advised. You can see the recommended settings and what they do in Settings. ||| • Рекомендуется использовать рекомендуемые настройки каждого раннера. Их и то, что они делают, можно посмотреть в Настройках.
		Install an older version ||| Установить старую версию
		Choose a release of {0} to download: ||| Выберите выпуск {0} для загрузки:
		Choose a {0} release to download: ||| Выберите выпуск {0} для загрузки:
		Choose a {0} version to download: ||| Выберите версию {0} для загрузки:
		No releases with a {0} were found. ||| Выпуски с {0} не найдены.
		Rename runner ||| Переименовать раннер
		Name for this Custom Runner: ||| Имя для этого своего раннера:
		Move CNF folder ||| Перенос папки CNF
		Preparing the move... ||| Подготовка к переносу...
		Moving CNF-Larp: {0}% ({1} of {2}) ||| Перенос CNF-Larp: {0}% ({1} из {2})
		Re-Save ||| Восстановить сохранения
		Which runner's saves do you want to bring back? ||| Сохранения какого раннера вернуть?
		All ({0}) ||| Все ({0})
		# Status lines
		Working... ||| Выполняется...
		Running... ||| Запущено...
		Stopped. ||| Остановлено.
		Checking... ||| Проверка...
		Checking for updates... ||| Проверка обновлений...
		Loading... ||| Загрузка...
		Loading releases... ||| Загрузка выпусков...
		Unpacking... ||| Распаковка...
		Updated ||| Обновлено
		Updated: {0} ||| Обновлено: {0}
		Failed to load: {0} ||| Не удалось загрузить: {0}
		Top 3 avg: {0}% · Reached: {1} ||| Среднее топ-3: {0}% · Достигнуто: {1}
		Please select a runner ||| Выберите раннер
		Not installed ||| Не установлено
		Downloaded, not built ||| Загружено, не собрано
		Git is unavailable ||| Git недоступен
		Up to date ||| Актуально
		Up to date. ||| Актуально.
		New update available ||| Доступно новое обновление
		Source newer than build ||| Исходники новее сборки
		Could not check for updates ||| Не удалось проверить обновления
		unknown ||| неизвестно
		Emulator version: - ||| Версия эмулятора: -
		Emulator version: not installed ||| Версия эмулятора: не установлен
		Emulator version: {0} ||| Версия эмулятора: {0}
		Source: {0} · not built yet ||| Исходники: {0} · ещё не собрано
		Source: {0} · built: {1} ||| Исходники: {0} · сборка: {1}
		Green: Runner is installed and up to date. ||| Зелёный: раннер установлен и актуален.
		Red: Runner repository was deleted or is no longer working. ||| Красный: репозиторий раннера удалён или больше не работает.
		Yellow: New source upstream (Update Source), or downloaded but not built yet (Build). ||| Жёлтый: в репозитории новые исходники (Обновить исходники) или они загружены, но ещё не собраны (Собрать).
		Yellow: Runner is installed, but an update is available. ||| Жёлтый: раннер установлен, но доступно обновление.
		Black: Runner is not built yet. ||| Чёрный: раннер ещё не собран.
		Black: Runner is not installed yet. ||| Чёрный: раннер ещё не установлен.
		Not installed yet. Click Install. ||| Ещё не установлено. Нажмите «Установить».
		Installed (manual install). ||| Установлено (вручную).
		Installed: {0}. Update available: {1}. ||| Установлено: {0}. Доступно обновление: {1}.
		Installed: {0} (up to date). ||| Установлено: {0} (актуально).
		Installed: {0} (release {1}) ||| Установлено: {0} (выпуск {1})
		Installed: {0} ||| Установлено: {0}
		Installed in {0} (release {1}) ||| Установлено в {0} (выпуск {1})
		Installed in {0} ||| Установлено в {0}
		Not installed for any runner. ||| Не установлено ни для одного раннера.
		Installed for: {0} ||| Установлено для: {0}
		Update available: {0} (current: {1}). ||| Доступно обновление: {0} (текущая: {1}).
		Update available: {0} ||| Доступно обновление: {0}
		Latest version: {0} ||| Последняя версия: {0}
		Latest release: {0}. Click Install to download it. ||| Последний выпуск: {0}. Нажмите «Установить», чтобы загрузить его.
		Latest release: {0} (current: {1}). ||| Последний выпуск: {0} (текущая: {1}).
		Up to date (release {0}). ||| Актуально (выпуск {0}).
		Up to date ({0}). ||| Актуально ({0}).
		You are up to date ({0}). ||| У вас последняя версия ({0}).
		No releases published yet (current: {0}). ||| Выпусков пока нет (текущая: {0}).
		A new release is available ({0} -> {1}). Click Install to update. ||| Доступен новый выпуск ({0} -> {1}). Нажмите «Установить», чтобы обновить.
		An update is available ({0} -> {1}). Click Install to update. ||| Доступно обновление ({0} -> {1}). Нажмите «Установить», чтобы обновить.
		A new release is available ({0}). Press Update. ||| Доступен новый выпуск ({0}). Нажмите «Обновить».
		A new release is available. Press Update. ||| Доступен новый выпуск. Нажмите «Обновить».
		{0} is not downloaded yet. Press Update. ||| {0} ещё не загружен. Нажмите «Обновить».
		Not installed yet. Press Update to download it, then Build. ||| Ещё не установлено. Нажмите «Обновить», чтобы загрузить, затем «Собрать».
		This Custom Runner has no GitHub URL yet. Use the gear > Change Settings. ||| У этого своего раннера ещё нет URL GitHub. Откройте шестерёнку > Изменить настройки.
		Could not read the latest release. ||| Не удалось прочитать последний выпуск.
		Could not check (offline?). ||| Не удалось проверить (нет сети?).
		Could not check (offline or git missing). ||| Не удалось проверить (нет сети или git).
		Could not check: {0} ||| Не удалось проверить: {0}
		Could not check for updates: {0} ||| Не удалось проверить обновления: {0}
		Downloading darner.exe... ||| Загрузка darner.exe...
		Downloading darner.exe... {n0}% ||| Загрузка darner.exe... {n0}%
		Downloading darner.exe... {n0} MB ||| Загрузка darner.exe... {n0} МБ
		Downloading victory.exe... ||| Загрузка victory.exe...
		Downloading FoxHound... ||| Загрузка FoxHound...
		Downloading larp.zip... ||| Загрузка larp.zip...
		Install failed: {0} ||| Ошибка установки: {0}
		ERROR: {0} ||| ОШИБКА: {0}
		victory.exe exited with code {0}. ||| victory.exe завершился с кодом {0}.
		Could not load the {0} releases: {1} ||| Не удалось загрузить выпуски {0}: {1}
		Could not read the {0} release page: {1} ||| Не удалось прочитать страницу выпусков {0}: {1}
		Please continue from the log below. ||| Продолжите в журнале ниже.
		Input: {0} ||| Вход: {0}
		Output: {0} ||| Выход: {0}
		Loaded from {0} ||| Загружено из {0}
		# Launcher update
		Downloading update... ||| Загрузка обновления...
		Downloading update... {n0}% ||| Загрузка обновления... {n0}%
		Checking the download... ||| Проверка загрузки...
		Extracting update... ||| Распаковка обновления...
		Installing update... ||| Установка обновления...
		Restarting launcher... ||| Перезапуск лаунчера...
		Update {0} found, but its download is not ready yet. ||| Найдено обновление {0}, но его загрузка ещё не готова.
		Updating to {0}... the launcher restarts by itself. ||| Обновление до {0}... лаунчер перезапустится сам.
		Updating to {0}: {1} ||| Обновление до {0}: {1}
		Update failed: {0} ||| Ошибка обновления: {0}
		Auto Update failed: {0} ||| Ошибка автообновления: {0}
		# Save and settings
		Saved. Applies at the next start of darner.exe. ||| Сохранено. Применится при следующем запуске darner.exe.
		Saved. FoxHound uses them the next time it starts. ||| Сохранено. FoxHound применит их при следующем запуске.
		Run Foxhound.exe once first: the settings file is created then. ||| Сначала запустите Foxhound.exe: тогда будет создан файл настроек.
		Could not save: {0} ||| Не удалось сохранить: {0}
		Changes are written to {0} at once. Some take effect at the next start. ||| Изменения сразу записываются в {0}. Некоторые вступят в силу при следующем запуске.
		{0} = {1} written to settings.ini. ||| {0} = {1} записано в settings.ini.
		Not written: {0} ||| Не записано: {0}
		Not found yet. Start CNF once so its data\TITLE_ID\saves folder is created, then press Refresh. ||| Пока не найдено. Запустите CNF один раз, чтобы создалась папка data\TITLE_ID\saves, затем нажмите «Обновить список».
		No save folder yet. Install the Darner runner and run the game once; the folder is created automatically. ||| Папки сохранений пока нет. Установите раннер Darner и запустите игру один раз; папка создастся автоматически.
		No save folder yet. Run a Victory-based runner once; the folder is created automatically. ||| Папки сохранений пока нет. Запустите раннер на основе Victory один раз; папка создастся автоматически.
		There is no saves.old backup to bring back yet. A backup is made the first time you press Install. ||| Резервной копии saves.old пока нет. Она создаётся при первом нажатии «Установить».
		Re-Save brings back the saves from before Install for: {0}. The current saves folder is deleted. Continue? ||| Будут возвращены сохранения до установки для: {0}. Текущая папка сохранений будет удалена. Продолжить?
		Re-Saved: {0}. ||| Сохранения восстановлены: {0}.
		Re-Save failed: {0} ||| Не удалось восстановить сохранения: {0}
		Saved. No launch options. It starts normally. ||| Сохранено. Параметров запуска нет. Запуск в обычном режиме.
		Saved. {n0} variable(s), arguments: {1} ||| Сохранено. Переменных: {n0}, аргументы: {1}
		Saved. {n0} variable(s) ||| Сохранено. Переменных: {n0}
		{0} {n1} row(s) skipped. {2} ||| {0} Пропущено строк: {n1}. {2}
		{0} Skipped {n1} line(s). {2} ||| {0} Пропущено строк: {n1}. {2}
		Row {n0}: {1} ||| Строка {n0}: {1}
		Add a name. ||| Добавьте имя.
		A name cannot contain =. ||| Имя не может содержать =.
		This name is already in a row above. ||| Это имя уже есть в строке выше.
		Not saved: {0} ||| Не сохранено: {0}
		Nothing to paste: copy lines like NAME=value first. ||| Нечего вставить: сначала скопируйте строки вида NAME=value.
		Nothing to copy yet. ||| Пока нечего копировать.
		Copied {n0} variable(s) to the clipboard. ||| Скопировано переменных в буфер обмена: {n0}.
		Could not copy: {0} ||| Не удалось скопировать: {0}
		Remove all variables ||| Удалить все переменные
		Remove all {n0} environment variable(s) for {1}? ||| Удалить все переменные окружения ({n0}) для {1}?
		No runners are installed yet. Install one on the Launch page first. ||| Раннеры ещё не установлены. Сначала установите один на странице «Запуск».
		No GitHub URL set yet. Set it in Custom Runners above. ||| URL GitHub ещё не задан. Задайте его в разделе «Свои раннеры» выше.
		No GitHub URL is set for this runner yet. ||| Для этого раннера ещё не задан URL GitHub.
		# Message boxes
		Stop the game before deleting {0}. ||| Остановите игру перед удалением {0}.
		There is no {0} to delete yet. Install the runner first. ||| Удалять {0} пока нечего. Сначала установите раннер.
		There is nothing to delete yet. Install the runner first. ||| Удалять пока нечего. Сначала установите раннер.
		Wait until {0} has finished. ||| Дождитесь завершения {0}.
		The file must be {0}. ||| Файл должен быть {0}.
		Could not delete {0}: {1} ||| Не удалось удалить {0}: {1}
		Install darner.exe first (Install last or Install old). ||| Сначала установите darner.exe (Установить последнюю или Установить старую).
		Set the Game Folder in Settings first. victory.exe is downloaded into it. ||| Сначала укажите папку игры в Настройках. victory.exe загружается в неё.
		{0} is not in the CNF folder. Install CNF again. ||| {0} нет в папке CNF. Установите CNF заново.
		Could not start {0}: {1} ||| Не удалось запустить {0}: {1}
		Could not open the file: {0} ||| Не удалось открыть файл: {0}
		Could not open the folder: {0} ||| Не удалось открыть папку: {0}
		Could not open browser: {0} ||| Не удалось открыть браузер: {0}
		Failed to delete {0}: {1} ||| Не удалось удалить {0}: {1}
		Delete {0}? Its whole folder is removed, including everything saved in it. ||| Удалить {0}? Вся папка будет удалена вместе со всем, что в ней сохранено.
		Delete everything in the mods folder of {0}? ||| Удалить всё в папке модов {0}?
		Some files could not be deleted: ||| Некоторые файлы не удалось удалить:
		Could not move CNF-Larp: {0} ||| Не удалось перенести CNF-Larp: {0}
		CNF-Larp was moved to: {0} ||| CNF-Larp перенесён в: {0}
		# Layout captions
		Update available ||| Доступно обновление
		Minimize ||| Свернуть
		Maximize ||| Развернуть
		Status colors ||| Цвета статуса
		GPU: AMD ||| Видеокарта: AMD
		GPU: NVIDIA ||| Видеокарта: NVIDIA
		Console: Series S ||| Консоль: Series S
		Console: Series X ||| Консоль: Series X
		Game Folder and Game Exe are not selected. Please select them in Settings. ||| Папка игры и exe игры не выбраны. Выберите их в Настройках.
		Set up a runner to play it from here. ||| Настройте раннер, чтобы запускать его отсюда.
		One-Click Play ||| Игра в один клик
		New Setup ||| Новая настройка
		Delete Setup ||| Удалить настройку
		▶  Play ||| ▶  Играть
		Play Series S ||| Играть на Series S
		Play Series X ||| Играть на Series X
		Nothing is set up yet. Click Setup to choose what this button plays. ||| Пока ничего не настроено. Нажмите «Настроить», чтобы выбрать, что запускает эта кнопка.
		Setup ||| Настроить
		☕  Support the Launcher ||| ☕  Поддержать лаунчер
		Change folder ||| Сменить папку
		Check a manually added darner.exe ||| Проверить darner.exe, добавленный вручную
		Delete darner.exe ||| Удалить darner.exe
		Delete everything ||| Удалить всё
		Frame generation type ||| Тип генерации кадров
		Frame generation ||| Генерация кадров
		Console ||| Консоль
		Input (Series X) ||| Вход (Series X)
		Render size (Series S) ||| Размер рендера (Series S)
		Output (Series X) ||| Выход (Series X)
		Aspect ratio ||| Соотношение сторон
		Output (Series S) ||| Выход (Series S)
		DLSS mode ||| Режим DLSS
		DLSS model ||| Модель DLSS
		Texture quality ||| Качество текстур
		FPS limit ||| Ограничение FPS
		MFG unlocker (a mod) ||| Разблокировщик MFG (мод)
		Stats panel ||| Панель статистики
		Fullscreen ||| Полный экран
		Other Settings ||| Другие настройки
		Frame-rate line ||| Строка частоты кадров
		Capture the mouse ||| Захватывать мышь
		Save Settings ||| Сохранить настройки
		darner-settings.txt does not exist yet. Start Darner once: the game creates it. ||| darner-settings.txt ещё не существует. Запустите Darner один раз: игра создаст его.
		Get DLSS ||| Скачать DLSS
		Get FSR ||| Скачать FSR
		Open darner-settings.txt ||| Открыть darner-settings.txt
		Darner Settings ||| Настройки Darner
		Preload Shaders ||| Предзагрузить шейдеры
		Report ||| Отчёт
		Leader ||| Лидер
		Check a manually added victory.exe ||| Проверить victory.exe, добавленный вручную
		Delete victory.exe ||| Удалить victory.exe
		Original CNF ||| Оригинальный CNF
		larp.zip from the CNF release page. ||| larp.zip со страницы выпусков CNF.
		Larpcity (Community) ||| Larpcity (сообщество)
		The nvidia-FULL or amd-FULL community build. ||| Сборка сообщества nvidia-FULL или amd-FULL.
		The zip release of the AMD build. ||| Выпуск сборки AMD в zip-архиве.
		Choose the CNF folder ||| Выбрать папку CNF
		Move the CNF folder ||| Перенести папку CNF
		Use the default folder ||| Использовать папку по умолчанию
		The original CNF keeps its folder name: CNF-Larp. ||| Оригинальный CNF сохраняет имя своей папки: CNF-Larp.
		Picture Settings ||| Настройки изображения
		Other Settings (untested) ||| Другие настройки (не проверены)
		Choose a CNF build. ||| Выберите сборку CNF.
		Open FoxHound ||| Открыть FoxHound
		FoxHound Settings ||| Настройки FoxHound
		Resolution ||| Разрешение
		Display ||| Режим отображения
		Textures ||| Текстуры
		Priority ||| Приоритет
		Profile ||| Профиль
		Ambient light ||| Окружающее освещение
		Water ||| Вода
		Log level ||| Уровень журнала
		Auto-Save ||| Автосохранение
		Install backs up your saves to saves.old first. Re-Save brings back the saves from before Install. ||| «Установить» сначала копирует ваши сохранения в saves.old. «Восстановить сохранения» возвращает сохранения, какими они были до установки.
		VIctory Based Runners ||| Раннеры на основе VIctory
		Custom Runner 1: GitHub URL ||| Свой раннер 1: URL GitHub
		Custom Runner 2: GitHub URL ||| Свой раннер 2: URL GitHub
		Custom Runner 3: GitHub URL ||| Свой раннер 3: URL GitHub
		Name ||| Имя
		Value ||| Значение
		Launcher ||| Лаунчер
		Game Setup ||| Настройка игры
		Launch Options ||| Параметры запуска
		Runner ||| Раннер
		Extra arguments ||| Дополнительные аргументы
		Environment variables ||| Переменные окружения
		No environment variables yet. ||| Переменных окружения пока нет.
		+ Add Variable ||| + Добавить переменную
		Paste ||| Вставить
		Copy ||| Копировать
		Remove All ||| Убрать все
		Cool Start ||| Холодный запуск
		Runners folder ||| Папка раннеров
		Cache folder ||| Папка кэша
		Caches ||| Кэши
		Pipeline cache ||| Кэш конвейеров
		Darner cache ||| Кэш Darner
		Original CNF cache ||| Кэш оригинального CNF
		Larpcity (Community) cache ||| Кэш Larpcity (сообщество)
		Larp-AMD cache ||| Кэш Larp-AMD
		Options ||| Параметры
		Use Recommended Settings ||| Использовать рекомендуемые настройки
		Rename ||| Переименовать
		Remove ||| Убрать
		""";
	/// <summary>
	/// Raw string literal rules apply to every table. The closing delimiter's leading whitespace,
	/// two tabs here, is removed from every content line, so each heading and row starts at column
	/// zero. A content line indented less than that delimiter does not compile. Backslashes are
	/// kept as typed, so 'bin\x64' stays four characters after 'bin' rather than becoming an
	/// escape. Double quotes inside a row need no escaping unless three appear together. Spanish
	/// opens questions with '¿'. Three English rows ('Choose a release of {0}...', 'Choose a {0}
	/// release...' and 'Choose a {0} version...') share one Spanish text, each row still keeping
	/// its own English side.
	/// </summary>
	internal const string EsData = """
		# Navigation and captions
		Home ||| Inicio
		Launch ||| Iniciar
		Saves ||| Partidas guardadas
		Mods ||| Mods
		Release Notes ||| Notas de la versión
		Port Status ||| Estado de los ports
		Settings ||| Ajustes
		Language ||| Idioma
		Install ||| Instalar
		Install / Update ||| Instalar / Actualizar
		⚙  Build ||| ⚙  Compilar
		Build ||| Compilar
		Update Source ||| Actualizar código
		Update ||| Actualizar
		Install last ||| Instalar la última
		Install old ||| Instalar antigua
		Check ||| Comprobar
		Check for updates ||| Buscar actualizaciones
		Play ||| Jugar
		Stop ||| Detener
		Send ||| Enviar
		Open ||| Abrir
		Refresh ||| Recargar
		Clear ||| Vaciar
		Delete ||| Eliminar
		Save ||| Guardar
		Browse... ||| Examinar...
		Reset ||| Restablecer
		Releases ||| Versiones
		Change Settings ||| Cambiar ajustes
		Game Folder ||| Carpeta del juego
		Game Exe ||| Exe del juego
		Custom Runners ||| Runners personalizados
		Runners ||| Runners
		Storage ||| Almacenamiento
		Close ||| Cerrar
		Cancel ||| Cancelar
		OK ||| Aceptar
		Error ||| Error
		Open folder ||| Abrir carpeta
		Update Now ||| Actualizar ahora
		Open Release ||| Abrir versión
		■  Stop Game ||| ■  Detener juego
		▶  Launch Game ||| ▶  Iniciar juego
		Auto Update: ON ||| Actualización automática: SÍ
		Auto Update: OFF ||| Actualización automática: NO
		Discord RPC: ON ||| Discord RPC: SÍ
		Discord RPC: OFF ||| Discord RPC: NO
		Show Pre-launch Tips: ON ||| Consejos antes de iniciar: SÍ
		Show Pre-launch Tips: OFF ||| Consejos antes de iniciar: NO
		Review Before Build: ON ||| Revisar antes de compilar: SÍ
		Review Before Build: OFF ||| Revisar antes de compilar: NO
		(installed) ||| (instalada)
		(experimental) ||| (experimental)
		{0}  (installed) ||| {0}  (instalada)
		{0}  (experimental) ||| {0}  (experimental)
		{0}  (newest) ||| {0}  (la más nueva)
		# Key bindings window
		Key bindings ||| Asignación de teclas
		Mouse and keyboard ||| Ratón y teclado
		Sensitivity ||| Sensibilidad
		Move up ||| Mover arriba
		Move down ||| Mover abajo
		Move left ||| Mover a la izquierda
		Move right ||| Mover a la derecha
		Right trigger (RT) ||| Gatillo derecho (RT)
		Left trigger (LT) ||| Gatillo izquierdo (LT)
		Left bumper (LB) ||| Botón superior izquierdo (LB)
		Right bumper (RB) ||| Botón superior derecho (RB)
		Left stick click (LS) ||| Pulsar stick izquierdo (LS)
		Right stick click (RS) ||| Pulsar stick derecho (RS)
		Menu ||| Menú
		View ||| Vista
		D-pad up ||| Cruceta arriba
		D-pad down ||| Cruceta abajo
		D-pad left ||| Cruceta izquierda
		D-pad right ||| Cruceta derecha
		Turn on "Mouse and keyboard" and save. In the game, press F1 > Key bindings (mouse and keyboard) to change the keys. They are saved in bindings.ini in {0}. ||| Activa «Ratón y teclado» y guarda. En el juego, pulsa F1 > Asignación de teclas (ratón y teclado) para cambiar las teclas. Se guardan en bindings.ini en {0}.
		# Combo items
		Off ||| Desactivado
		On ||| Activado
		Auto ||| Automático
		Default ||| Predeterminado
		Full ||| Completa
		Half ||| Media
		No cap ||| Sin límite
		On + Boost ||| Activado + Boost
		Preset {0} ||| Preajuste {0}
		Quality ||| Calidad
		Balanced ||| Equilibrado
		Performance ||| Rendimiento
		Ultra Performance ||| Ultra rendimiento
		Normal ||| Normal
		Above normal ||| Por encima de lo normal
		High ||| Alta
		1080p class: Series S (lightest) ||| Clase 1080p: Series S (la más ligera)
		1440p: Series X (tested) ||| 1440p: Series X (probado)
		4K: Series X profile ||| 4K: perfil de Series X
		Fullscreen (borderless) ||| Pantalla completa (sin bordes)
		Borderless window ||| Ventana sin bordes
		Window with a title bar ||| Ventana con barra de título
		30 fps (the title's own) ||| 30 fps (los del propio juego)
		60 fps (experimental) ||| 60 fps (experimental)
		Detail on demand ||| Detalle bajo demanda
		All detail loaded ||| Todo el detalle cargado
		Profile {n0} ||| Perfil {n0}
		# File and folder pickers
		Select the game folder ||| Selecciona la carpeta del juego
		Select the game exe (Game.exe) ||| Selecciona el exe del juego (Game.exe)
		Game executable (*.exe) ||| Ejecutable del juego (*.exe)
		All files ||| Todos los archivos
		Choose the folder with your game files and exe ||| Elige la carpeta con los archivos del juego y el exe
		Choose the {0} you added yourself ||| Elige el {0} que añadiste tú
		Game exe (game_scarlett_master.exe) ||| Exe del juego (game_scarlett_master.exe)
		Streamline folder (bin\x64) ||| Carpeta de Streamline (bin\x64)
		# Dialogs
		Before you launch ||| Antes de iniciar
		Don't show this again ||| No volver a mostrar
		Before the game starts: ||| Antes de que empiece el juego:
		• The Pipeline option no longer exists. The game already collects its cache while you play. By the second or third time you play, the pipelines are built. ||| • La opción Pipeline ya no existe. El juego ya recopila su caché mientras juegas. La segunda o tercera vez que juegues, los pipelines estarán creados.
		• The Xbox Series S / X option does not work with some runners. If you get a black screen or a crash, try the other Xbox Series version. ||| • La opción Xbox Series S / X no funciona con algunos runners. Si ves una pantalla negra o un cierre, prueba la otra versión de Xbox Series.
		• Using each runner's recommended settings is advised. You can see the recommended settings and what they do in Settings. ||| • Se aconseja usar los ajustes recomendados de cada runner. Puedes ver los ajustes recomendados y lo que hacen en Ajustes.
		Install an older version ||| Instalar una versión anterior
		Choose a release of {0} to download: ||| Elige una versión de {0} para descargar:
		Choose a {0} release to download: ||| Elige una versión de {0} para descargar:
		Choose a {0} version to download: ||| Elige una versión de {0} para descargar:
		No releases with a {0} were found. ||| No se encontraron versiones con {0}.
		Rename runner ||| Renombrar runner
		Name for this Custom Runner: ||| Nombre para este runner personalizado:
		Move CNF folder ||| Mover carpeta de CNF
		Preparing the move... ||| Preparando el traslado...
		Moving CNF-Larp: {0}% ({1} of {2}) ||| Moviendo CNF-Larp: {0}% ({1} de {2})
		Re-Save ||| Restaurar partidas
		Which runner's saves do you want to bring back? ||| ¿Qué partidas de runner quieres recuperar?
		All ({0}) ||| Todas ({0})
		# Status lines
		Working... ||| Trabajando...
		Running... ||| En ejecución...
		Stopped. ||| Detenido.
		Checking... ||| Comprobando...
		Checking for updates... ||| Buscando actualizaciones...
		Loading... ||| Cargando...
		Loading releases... ||| Cargando versiones...
		Unpacking... ||| Descomprimiendo...
		Updated ||| Actualizado
		Updated: {0} ||| Actualizado: {0}
		Failed to load: {0} ||| Error al cargar: {0}
		Top 3 avg: {0}% · Reached: {1} ||| Media top 3: {0}% · Alcanzado: {1}
		Please select a runner ||| Selecciona un runner
		Not installed ||| No instalado
		Downloaded, not built ||| Descargado, sin compilar
		Git is unavailable ||| Git no está disponible
		Up to date ||| Al día
		Up to date. ||| Al día.
		New update available ||| Nueva actualización disponible
		Source newer than build ||| Código más nuevo que la compilación
		Could not check for updates ||| No se pudo buscar actualizaciones
		unknown ||| desconocida
		Emulator version: - ||| Versión del emulador: -
		Emulator version: not installed ||| Versión del emulador: no instalado
		Emulator version: {0} ||| Versión del emulador: {0}
		Source: {0} · not built yet ||| Código: {0} · aún sin compilar
		Source: {0} · built: {1} ||| Código: {0} · compilado: {1}
		Green: Runner is installed and up to date. ||| Verde: el runner está instalado y al día.
		Red: Runner repository was deleted or is no longer working. ||| Rojo: el repositorio del runner se eliminó o ya no funciona.
		Yellow: New source upstream (Update Source), or downloaded but not built yet (Build). ||| Amarillo: hay código nuevo (Actualizar código), o está descargado pero aún sin compilar (Compilar).
		Yellow: Runner is installed, but an update is available. ||| Amarillo: el runner está instalado, pero hay una actualización disponible.
		Black: Runner is not built yet. ||| Negro: el runner aún no está compilado.
		Black: Runner is not installed yet. ||| Negro: el runner aún no está instalado.
		Not installed yet. Click Install. ||| Aún no instalado. Pulsa Instalar.
		Installed (manual install). ||| Instalado (instalación manual).
		Installed: {0}. Update available: {1}. ||| Instalado: {0}. Actualización disponible: {1}.
		Installed: {0} (up to date). ||| Instalado: {0} (al día).
		Installed: {0} (release {1}) ||| Instalado: {0} (versión {1})
		Installed: {0} ||| Instalado: {0}
		Installed in {0} (release {1}) ||| Instalado en {0} (versión {1})
		Installed in {0} ||| Instalado en {0}
		Not installed for any runner. ||| No instalado en ningún runner.
		Installed for: {0} ||| Instalado en: {0}
		Update available: {0} (current: {1}). ||| Actualización disponible: {0} (actual: {1}).
		Update available: {0} ||| Actualización disponible: {0}
		Latest version: {0} ||| Última versión: {0}
		Latest release: {0}. Click Install to download it. ||| Última versión: {0}. Pulsa Instalar para descargarla.
		Latest release: {0} (current: {1}). ||| Última versión: {0} (actual: {1}).
		Up to date (release {0}). ||| Al día (versión {0}).
		Up to date ({0}). ||| Al día ({0}).
		You are up to date ({0}). ||| Estás al día ({0}).
		No releases published yet (current: {0}). ||| Aún no hay versiones publicadas (actual: {0}).
		A new release is available ({0} -> {1}). Click Install to update. ||| Hay una nueva versión ({0} -> {1}). Pulsa Instalar para actualizar.
		An update is available ({0} -> {1}). Click Install to update. ||| Hay una actualización ({0} -> {1}). Pulsa Instalar para actualizar.
		A new release is available ({0}). Press Update. ||| Hay una nueva versión ({0}). Pulsa Actualizar.
		A new release is available. Press Update. ||| Hay una nueva versión. Pulsa Actualizar.
		{0} is not downloaded yet. Press Update. ||| {0} aún no está descargado. Pulsa Actualizar.
		Not installed yet. Press Update to download it, then Build. ||| Aún no instalado. Pulsa Actualizar para descargarlo y luego Compilar.
		This Custom Runner has no GitHub URL yet. Use the gear > Change Settings. ||| Este runner personalizado aún no tiene URL de GitHub. Usa el engranaje > Cambiar ajustes.
		Could not read the latest release. ||| No se pudo leer la última versión.
		Could not check (offline?). ||| No se pudo comprobar (¿sin conexión?).
		Could not check (offline or git missing). ||| No se pudo comprobar (sin conexión o falta git).
		Could not check: {0} ||| No se pudo comprobar: {0}
		Could not check for updates: {0} ||| No se pudo buscar actualizaciones: {0}
		Downloading darner.exe... ||| Descargando darner.exe...
		Downloading darner.exe... {n0}% ||| Descargando darner.exe... {n0}%
		Downloading darner.exe... {n0} MB ||| Descargando darner.exe... {n0} MB
		Downloading victory.exe... ||| Descargando victory.exe...
		Downloading FoxHound... ||| Descargando FoxHound...
		Downloading larp.zip... ||| Descargando larp.zip...
		Install failed: {0} ||| Error en la instalación: {0}
		ERROR: {0} ||| ERROR: {0}
		victory.exe exited with code {0}. ||| victory.exe terminó con el código {0}.
		Could not load the {0} releases: {1} ||| No se pudieron cargar las versiones de {0}: {1}
		Could not read the {0} release page: {1} ||| No se pudo leer la página de versiones de {0}: {1}
		Please continue from the log below. ||| Continúa en el registro de abajo.
		Input: {0} ||| Entrada: {0}
		Output: {0} ||| Salida: {0}
		Loaded from {0} ||| Cargado desde {0}
		# Launcher update
		Downloading update... ||| Descargando actualización...
		Downloading update... {n0}% ||| Descargando actualización... {n0}%
		Checking the download... ||| Comprobando la descarga...
		Extracting update... ||| Extrayendo actualización...
		Installing update... ||| Instalando actualización...
		Restarting launcher... ||| Reiniciando el launcher...
		Update {0} found, but its download is not ready yet. ||| Se encontró la actualización {0}, pero su descarga aún no está lista.
		Updating to {0}... the launcher restarts by itself. ||| Actualizando a {0}... el launcher se reinicia solo.
		Updating to {0}: {1} ||| Actualizando a {0}: {1}
		Update failed: {0} ||| Error al actualizar: {0}
		Auto Update failed: {0} ||| Error en la actualización automática: {0}
		# Save and settings
		Saved. Applies at the next start of darner.exe. ||| Guardado. Se aplica en el próximo inicio de darner.exe.
		Saved. FoxHound uses them the next time it starts. ||| Guardado. FoxHound los usará la próxima vez que se inicie.
		Run Foxhound.exe once first: the settings file is created then. ||| Ejecuta primero Foxhound.exe una vez: entonces se crea el archivo de ajustes.
		Could not save: {0} ||| No se pudo guardar: {0}
		Changes are written to {0} at once. Some take effect at the next start. ||| Los cambios se escriben en {0} al momento. Algunos se aplican en el próximo inicio.
		{0} = {1} written to settings.ini. ||| {0} = {1} escrito en settings.ini.
		Not written: {0} ||| No escrito: {0}
		Not found yet. Start CNF once so its data\TITLE_ID\saves folder is created, then press Refresh. ||| Aún no encontrada. Inicia CNF una vez para que se cree su carpeta data\TITLE_ID\saves y pulsa Recargar.
		No save folder yet. Install the Darner runner and run the game once; the folder is created automatically. ||| Aún no hay carpeta de partidas. Instala el runner Darner y ejecuta el juego una vez; la carpeta se crea automáticamente.
		No save folder yet. Run a Victory-based runner once; the folder is created automatically. ||| Aún no hay carpeta de partidas. Ejecuta una vez un runner basado en Victory; la carpeta se crea automáticamente.
		There is no saves.old backup to bring back yet. A backup is made the first time you press Install. ||| Aún no hay copia saves.old para recuperar. Se crea una copia la primera vez que pulsas Instalar.
		Re-Save brings back the saves from before Install for: {0}. The current saves folder is deleted. Continue? ||| Restaurar recupera las partidas de antes de instalar para: {0}. La carpeta de partidas actual se elimina. ¿Continuar?
		Re-Saved: {0}. ||| Partidas restauradas: {0}.
		Re-Save failed: {0} ||| Error al restaurar: {0}
		Saved. No launch options. It starts normally. ||| Guardado. Sin opciones de inicio. Se inicia normalmente.
		Saved. {n0} variable(s), arguments: {1} ||| Guardado. {n0} variable(s), argumentos: {1}
		Saved. {n0} variable(s) ||| Guardado. {n0} variable(s)
		{0} {n1} row(s) skipped. {2} ||| {0} {n1} fila(s) omitida(s). {2}
		{0} Skipped {n1} line(s). {2} ||| {0} Se omitieron {n1} línea(s). {2}
		Row {n0}: {1} ||| Fila {n0}: {1}
		Add a name. ||| Añade un nombre.
		A name cannot contain =. ||| Un nombre no puede contener =.
		This name is already in a row above. ||| Este nombre ya está en una fila de arriba.
		Not saved: {0} ||| No guardado: {0}
		Nothing to paste: copy lines like NAME=value first. ||| Nada que pegar: copia primero líneas como NAME=value.
		Nothing to copy yet. ||| Aún no hay nada que copiar.
		Copied {n0} variable(s) to the clipboard. ||| Se copiaron {n0} variable(s) al portapapeles.
		Could not copy: {0} ||| No se pudo copiar: {0}
		Remove all variables ||| Quitar todas las variables
		Remove all {n0} environment variable(s) for {1}? ||| ¿Quitar las {n0} variable(s) de entorno de {1}?
		No runners are installed yet. Install one on the Launch page first. ||| Aún no hay runners instalados. Instala uno primero en la página Iniciar.
		No GitHub URL set yet. Set it in Custom Runners above. ||| Aún no hay URL de GitHub. Configúrala arriba en Runners personalizados.
		No GitHub URL is set for this runner yet. ||| Este runner aún no tiene URL de GitHub.
		# Message boxes
		Stop the game before deleting {0}. ||| Detén el juego antes de eliminar {0}.
		There is no {0} to delete yet. Install the runner first. ||| Aún no hay {0} que eliminar. Instala primero el runner.
		There is nothing to delete yet. Install the runner first. ||| Aún no hay nada que eliminar. Instala primero el runner.
		Wait until {0} has finished. ||| Espera a que {0} termine.
		The file must be {0}. ||| El archivo debe ser {0}.
		Could not delete {0}: {1} ||| No se pudo eliminar {0}: {1}
		Install darner.exe first (Install last or Install old). ||| Instala primero darner.exe (Instalar la última o Instalar antigua).
		Set the Game Folder in Settings first. victory.exe is downloaded into it. ||| Configura primero la carpeta del juego en Ajustes. victory.exe se descarga en ella.
		{0} is not in the CNF folder. Install CNF again. ||| {0} no está en la carpeta de CNF. Vuelve a instalar CNF.
		Could not start {0}: {1} ||| No se pudo iniciar {0}: {1}
		Could not open the file: {0} ||| No se pudo abrir el archivo: {0}
		Could not open the folder: {0} ||| No se pudo abrir la carpeta: {0}
		Could not open browser: {0} ||| No se pudo abrir el navegador: {0}
		Failed to delete {0}: {1} ||| Error al eliminar {0}: {1}
		Delete {0}? Its whole folder is removed, including everything saved in it. ||| ¿Eliminar {0}? Se borra toda su carpeta, incluido todo lo guardado en ella.
		Delete everything in the mods folder of {0}? ||| ¿Eliminar todo lo de la carpeta de mods de {0}?
		Some files could not be deleted: ||| Algunos archivos no se pudieron eliminar:
		Could not move CNF-Larp: {0} ||| No se pudo mover CNF-Larp: {0}
		CNF-Larp was moved to: {0} ||| CNF-Larp se movió a: {0}
		# Layout captions
		Update available ||| Actualización disponible
		Minimize ||| Minimizar
		Maximize ||| Maximizar
		Status colors ||| Colores de estado
		GPU: AMD ||| GPU: AMD
		GPU: NVIDIA ||| GPU: NVIDIA
		Console: Series S ||| Consola: Series S
		Console: Series X ||| Consola: Series X
		Game Folder and Game Exe are not selected. Please select them in Settings. ||| No se han seleccionado la carpeta del juego ni el exe del juego. Selecciónalos en Ajustes.
		Set up a runner to play it from here. ||| Configura un runner para jugar con él desde aquí.
		One-Click Play ||| Jugar con un clic
		New Setup ||| Nueva configuración
		Delete Setup ||| Eliminar configuración
		▶  Play ||| ▶  Jugar
		Play Series S ||| Jugar en Series S
		Play Series X ||| Jugar en Series X
		Nothing is set up yet. Click Setup to choose what this button plays. ||| Aún no hay nada configurado. Pulsa Configurar para elegir qué inicia este botón.
		Setup ||| Configurar
		☕  Support the Launcher ||| ☕  Apoya el launcher
		Change folder ||| Cambiar carpeta
		Check a manually added darner.exe ||| Comprobar un darner.exe añadido a mano
		Delete darner.exe ||| Eliminar darner.exe
		Delete everything ||| Eliminar todo
		Frame generation type ||| Tipo de generación de fotogramas
		Frame generation ||| Generación de fotogramas
		Console ||| Consola
		Input (Series X) ||| Entrada (Series X)
		Render size (Series S) ||| Tamaño de renderizado (Series S)
		Output (Series X) ||| Salida (Series X)
		Aspect ratio ||| Relación de aspecto
		Output (Series S) ||| Salida (Series S)
		DLSS mode ||| Modo DLSS
		DLSS model ||| Modelo DLSS
		Texture quality ||| Calidad de texturas
		FPS limit ||| Límite de FPS
		MFG unlocker (a mod) ||| Desbloqueador de MFG (un mod)
		Stats panel ||| Panel de estadísticas
		Fullscreen ||| Pantalla completa
		Other Settings ||| Otros ajustes
		Frame-rate line ||| Línea de tasa de fotogramas
		Capture the mouse ||| Capturar el ratón
		Save Settings ||| Guardar ajustes
		darner-settings.txt does not exist yet. Start Darner once: the game creates it. ||| darner-settings.txt aún no existe. Inicia Darner una vez: el juego lo crea.
		Get DLSS ||| Obtener DLSS
		Get FSR ||| Obtener FSR
		Open darner-settings.txt ||| Abrir darner-settings.txt
		Darner Settings ||| Ajustes de Darner
		Preload Shaders ||| Precargar shaders
		Report ||| Informe
		Leader ||| Líder
		Check a manually added victory.exe ||| Comprobar un victory.exe añadido a mano
		Delete victory.exe ||| Eliminar victory.exe
		Original CNF ||| CNF original
		larp.zip from the CNF release page. ||| larp.zip de la página de versiones de CNF.
		Larpcity (Community) ||| Larpcity (comunidad)
		The nvidia-FULL or amd-FULL community build. ||| La compilación de la comunidad nvidia-FULL o amd-FULL.
		The zip release of the AMD build. ||| La versión zip de la compilación de AMD.
		Choose the CNF folder ||| Elegir la carpeta de CNF
		Move the CNF folder ||| Mover la carpeta de CNF
		Use the default folder ||| Usar la carpeta predeterminada
		The original CNF keeps its folder name: CNF-Larp. ||| El CNF original mantiene el nombre de su carpeta: CNF-Larp.
		Picture Settings ||| Ajustes de imagen
		Other Settings (untested) ||| Otros ajustes (sin probar)
		Choose a CNF build. ||| Elige una compilación de CNF.
		Open FoxHound ||| Abrir FoxHound
		FoxHound Settings ||| Ajustes de FoxHound
		Resolution ||| Resolución
		Display ||| Modo de pantalla
		Textures ||| Texturas
		Priority ||| Prioridad
		Profile ||| Perfil
		Ambient light ||| Luz ambiental
		Water ||| Agua
		Log level ||| Nivel de registro
		Auto-Save ||| Autoguardado
		Install backs up your saves to saves.old first. Re-Save brings back the saves from before Install. ||| Instalar primero hace una copia de tus partidas en saves.old. Restaurar partidas recupera las partidas de antes de Instalar.
		VIctory Based Runners ||| Runners basados en VIctory
		Custom Runner 1: GitHub URL ||| Runner personalizado 1: URL de GitHub
		Custom Runner 2: GitHub URL ||| Runner personalizado 2: URL de GitHub
		Custom Runner 3: GitHub URL ||| Runner personalizado 3: URL de GitHub
		Name ||| Nombre
		Value ||| Valor
		Launcher ||| Launcher
		Game Setup ||| Configuración del juego
		Launch Options ||| Opciones de inicio
		Runner ||| Runner
		Extra arguments ||| Argumentos adicionales
		Environment variables ||| Variables de entorno
		No environment variables yet. ||| Aún no hay variables de entorno.
		+ Add Variable ||| + Añadir variable
		Paste ||| Pegar
		Copy ||| Copiar
		Remove All ||| Quitar todas
		Cool Start ||| Arranque en frío
		Runners folder ||| Carpeta de runners
		Cache folder ||| Carpeta de caché
		Caches ||| Cachés
		Pipeline cache ||| Caché de pipelines
		Darner cache ||| Caché de Darner
		Original CNF cache ||| Caché del CNF original
		Larpcity (Community) cache ||| Caché de Larpcity (comunidad)
		Larp-AMD cache ||| Caché de Larp-AMD
		Options ||| Opciones
		Use Recommended Settings ||| Usar ajustes recomendados
		Rename ||| Renombrar
		Remove ||| Quitar
		""";
	/// <summary>
	/// Because Thai rows mostly drop trailing periods, pairs that differ in English only by a
	/// period get identical Thai text. For example, 'Up to date' and 'Up to date.' both become
	/// 'ล่าสุดแล้ว', and 'Stopped.' loses its period. Placeholders keep their numbers even where
	/// the English punctuation between them disappears. 'Installed: {0}. Update available: {1}.'
	/// becomes 'ติดตั้งแล้ว: {0} มีอัปเดต: {1}', so with {0} as 1.2 and {1} as 1.3 the result reads
	/// 'ติดตั้งแล้ว: 1.2 มีอัปเดต: 1.3'. ASCII digits such as the 3 in 'Top 3 avg' and '30 fps'
	/// stay Latin.
	/// </summary>
	internal const string ThData = """
		# Navigation and captions
		Home ||| หน้าแรก
		Launch ||| เปิดเกม
		Saves ||| เซฟเกม
		Mods ||| ม็อด
		Release Notes ||| บันทึกประจำรุ่น
		Port Status ||| สถานะพอร์ต
		Settings ||| การตั้งค่า
		Language ||| ภาษา
		Install ||| ติดตั้ง
		Install / Update ||| ติดตั้ง / อัปเดต
		⚙  Build ||| ⚙  บิลด์
		Build ||| บิลด์
		Update Source ||| อัปเดตซอร์ส
		Update ||| อัปเดต
		Install last ||| ติดตั้งล่าสุด
		Install old ||| ติดตั้งรุ่นเก่า
		Check ||| ตรวจสอบ
		Check for updates ||| ตรวจหาอัปเดต
		Play ||| เล่น
		Stop ||| หยุด
		Send ||| ส่ง
		Open ||| เปิด
		Refresh ||| รีเฟรช
		Clear ||| ล้าง
		Delete ||| ลบ
		Save ||| บันทึก
		Browse... ||| เรียกดู...
		Reset ||| รีเซ็ต
		Releases ||| รุ่นที่เผยแพร่
		Change Settings ||| เปลี่ยนการตั้งค่า
		Game Folder ||| โฟลเดอร์เกม
		Game Exe ||| ไฟล์ exe ของเกม
		Custom Runners ||| รันเนอร์กำหนดเอง
		Runners ||| รันเนอร์
		Storage ||| พื้นที่จัดเก็บ
		Close ||| ปิด
		Cancel ||| ยกเลิก
		OK ||| ตกลง
		Error ||| ข้อผิดพลาด
		Open folder ||| เปิดโฟลเดอร์
		Update Now ||| อัปเดตเลย
		Open Release ||| เปิดหน้ารุ่น
		■  Stop Game ||| ■  หยุดเกม
		▶  Launch Game ||| ▶  เปิดเกม
		Auto Update: ON ||| อัปเดตอัตโนมัติ: เปิด
		Auto Update: OFF ||| อัปเดตอัตโนมัติ: ปิด
		Discord RPC: ON ||| Discord RPC: เปิด
		Discord RPC: OFF ||| Discord RPC: ปิด
		Show Pre-launch Tips: ON ||| แสดงเคล็ดลับก่อนเปิดเกม: เปิด
		Show Pre-launch Tips: OFF ||| แสดงเคล็ดลับก่อนเปิดเกม: ปิด
		Review Before Build: ON ||| ตรวจทานก่อนบิลด์: เปิด
		Review Before Build: OFF ||| ตรวจทานก่อนบิลด์: ปิด
		(installed) ||| (ติดตั้งแล้ว)
		(experimental) ||| (ทดลอง)
		{0}  (installed) ||| {0}  (ติดตั้งแล้ว)
		{0}  (experimental) ||| {0}  (ทดลอง)
		{0}  (newest) ||| {0}  (ใหม่สุด)
		# Key bindings window
		Key bindings ||| ปุ่มลัด
		Mouse and keyboard ||| เมาส์และคีย์บอร์ด
		Sensitivity ||| ความไว
		Move up ||| เลื่อนขึ้น
		Move down ||| เลื่อนลง
		Move left ||| เลื่อนซ้าย
		Move right ||| เลื่อนขวา
		Right trigger (RT) ||| ทริกเกอร์ขวา (RT)
		Left trigger (LT) ||| ทริกเกอร์ซ้าย (LT)
		Left bumper (LB) ||| บัมเปอร์ซ้าย (LB)
		Right bumper (RB) ||| บัมเปอร์ขวา (RB)
		Left stick click (LS) ||| กดสติกซ้าย (LS)
		Right stick click (RS) ||| กดสติกขวา (RS)
		Menu ||| เมนู
		View ||| มุมมอง
		D-pad up ||| ปุ่มทิศขึ้น
		D-pad down ||| ปุ่มทิศลง
		D-pad left ||| ปุ่มทิศซ้าย
		D-pad right ||| ปุ่มทิศขวา
		Turn on "Mouse and keyboard" and save. In the game, press F1 > Key bindings (mouse and keyboard) to change the keys. They are saved in bindings.ini in {0}. ||| เปิด "เมาส์และคีย์บอร์ด" แล้วบันทึก ในเกมกด F1 > ปุ่มลัด (เมาส์และคีย์บอร์ด) เพื่อเปลี่ยนปุ่ม ค่าจะถูกบันทึกใน bindings.ini ใน {0}
		# Combo items
		Off ||| ปิด
		On ||| เปิด
		Auto ||| อัตโนมัติ
		Default ||| ค่าเริ่มต้น
		Full ||| เต็ม
		Half ||| ครึ่ง
		No cap ||| ไม่จำกัด
		On + Boost ||| เปิด + Boost
		Preset {0} ||| พรีเซ็ต {0}
		Quality ||| คุณภาพ
		Balanced ||| สมดุล
		Performance ||| ประสิทธิภาพ
		Ultra Performance ||| ประสิทธิภาพสูงสุด
		Normal ||| ปกติ
		Above normal ||| สูงกว่าปกติ
		High ||| สูง
		1080p class: Series S (lightest) ||| ระดับ 1080p: Series S (เบาที่สุด)
		1440p: Series X (tested) ||| 1440p: Series X (ทดสอบแล้ว)
		4K: Series X profile ||| 4K: โปรไฟล์ Series X
		Fullscreen (borderless) ||| เต็มจอ (ไร้ขอบ)
		Borderless window ||| หน้าต่างไร้ขอบ
		Window with a title bar ||| หน้าต่างมีแถบชื่อ
		30 fps (the title's own) ||| 30 fps (ค่าเดิมของเกม)
		60 fps (experimental) ||| 60 fps (ทดลอง)
		Detail on demand ||| โหลดรายละเอียดเมื่อจำเป็น
		All detail loaded ||| โหลดรายละเอียดทั้งหมด
		Profile {n0} ||| โปรไฟล์ {n0}
		# File and folder pickers
		Select the game folder ||| เลือกโฟลเดอร์เกม
		Select the game exe (Game.exe) ||| เลือกไฟล์ exe ของเกม (Game.exe)
		Game executable (*.exe) ||| ไฟล์โปรแกรมของเกม (*.exe)
		All files ||| ทุกไฟล์
		Choose the folder with your game files and exe ||| เลือกโฟลเดอร์ที่มีไฟล์เกมและ exe
		Choose the {0} you added yourself ||| เลือก {0} ที่คุณเพิ่มเอง
		Game exe (game_scarlett_master.exe) ||| ไฟล์ exe ของเกม (game_scarlett_master.exe)
		Streamline folder (bin\x64) ||| โฟลเดอร์ Streamline (bin\x64)
		# Dialogs
		Before you launch ||| ก่อนเปิดเกม
		Don't show this again ||| ไม่ต้องแสดงอีก
		Before the game starts: ||| ก่อนเริ่มเกม:
		• The Pipeline option no longer exists. The game already collects its cache while you play. By the second or third time you play, the pipelines are built. ||| • ไม่มีตัวเลือก Pipeline แล้ว เกมจะเก็บแคชเองระหว่างเล่น พอเล่นครั้งที่สองหรือสาม ไปป์ไลน์ก็จะถูกสร้างครบ
		• The Xbox Series S / X option does not work with some runners. If you get a black screen or a crash, try the other Xbox Series version. ||| • ตัวเลือก Xbox Series S / X ใช้ไม่ได้กับบางรันเนอร์ หากจอดำหรือเกมแครช ให้ลอง Xbox Series อีกรุ่น
		• Using each runner's recommended settings is advised. You can see the recommended settings and what they do in Settings. ||| • แนะนำให้ใช้การตั้งค่าที่แนะนำของแต่ละรันเนอร์ ดูการตั้งค่าที่แนะนำและหน้าที่ของมันได้ในการตั้งค่า
		Install an older version ||| ติดตั้งรุ่นเก่ากว่า
		Choose a release of {0} to download: ||| เลือกรุ่นของ {0} ที่จะดาวน์โหลด:
		Choose a {0} release to download: ||| เลือกรุ่นของ {0} ที่จะดาวน์โหลด:
		Choose a {0} version to download: ||| เลือกเวอร์ชันของ {0} ที่จะดาวน์โหลด:
		No releases with a {0} were found. ||| ไม่พบรุ่นที่มี {0}
		Rename runner ||| เปลี่ยนชื่อรันเนอร์
		Name for this Custom Runner: ||| ชื่อของรันเนอร์กำหนดเองนี้:
		Move CNF folder ||| ย้ายโฟลเดอร์ CNF
		Preparing the move... ||| กำลังเตรียมย้าย...
		Moving CNF-Larp: {0}% ({1} of {2}) ||| กำลังย้าย CNF-Larp: {0}% ({1} จาก {2})
		Re-Save ||| กู้เซฟ
		Which runner's saves do you want to bring back? ||| ต้องการกู้เซฟของรันเนอร์ใด?
		All ({0}) ||| ทั้งหมด ({0})
		# Status lines
		Working... ||| กำลังทำงาน...
		Running... ||| กำลังรัน...
		Stopped. ||| หยุดแล้ว
		Checking... ||| กำลังตรวจสอบ...
		Checking for updates... ||| กำลังตรวจหาอัปเดต...
		Loading... ||| กำลังโหลด...
		Loading releases... ||| กำลังโหลดรายการรุ่น...
		Unpacking... ||| กำลังแตกไฟล์...
		Updated ||| อัปเดตแล้ว
		Updated: {0} ||| อัปเดตเมื่อ: {0}
		Failed to load: {0} ||| โหลดไม่สำเร็จ: {0}
		Top 3 avg: {0}% · Reached: {1} ||| เฉลี่ย 3 อันดับแรก: {0}% · ถึง: {1}
		Please select a runner ||| โปรดเลือกรันเนอร์
		Not installed ||| ยังไม่ได้ติดตั้ง
		Downloaded, not built ||| ดาวน์โหลดแล้ว ยังไม่บิลด์
		Git is unavailable ||| ใช้ Git ไม่ได้
		Up to date ||| ล่าสุดแล้ว
		Up to date. ||| ล่าสุดแล้ว
		New update available ||| มีอัปเดตใหม่
		Source newer than build ||| ซอร์สใหม่กว่าบิลด์
		Could not check for updates ||| ตรวจหาอัปเดตไม่ได้
		unknown ||| ไม่ทราบ
		Emulator version: - ||| เวอร์ชันอีมูเลเตอร์: -
		Emulator version: not installed ||| เวอร์ชันอีมูเลเตอร์: ยังไม่ได้ติดตั้ง
		Emulator version: {0} ||| เวอร์ชันอีมูเลเตอร์: {0}
		Source: {0} · not built yet ||| ซอร์ส: {0} · ยังไม่บิลด์
		Source: {0} · built: {1} ||| ซอร์ส: {0} · บิลด์: {1}
		Green: Runner is installed and up to date. ||| เขียว: ติดตั้งรันเนอร์แล้วและเป็นรุ่นล่าสุด
		Red: Runner repository was deleted or is no longer working. ||| แดง: ที่เก็บของรันเนอร์ถูกลบหรือใช้งานไม่ได้แล้ว
		Yellow: New source upstream (Update Source), or downloaded but not built yet (Build). ||| เหลือง: มีซอร์สใหม่ (อัปเดตซอร์ส) หรือดาวน์โหลดแล้วแต่ยังไม่บิลด์ (บิลด์)
		Yellow: Runner is installed, but an update is available. ||| เหลือง: ติดตั้งรันเนอร์แล้ว แต่มีอัปเดต
		Black: Runner is not built yet. ||| ดำ: รันเนอร์ยังไม่ได้บิลด์
		Black: Runner is not installed yet. ||| ดำ: รันเนอร์ยังไม่ได้ติดตั้ง
		Not installed yet. Click Install. ||| ยังไม่ได้ติดตั้ง คลิกติดตั้ง
		Installed (manual install). ||| ติดตั้งแล้ว (ติดตั้งเอง)
		Installed: {0}. Update available: {1}. ||| ติดตั้งแล้ว: {0} มีอัปเดต: {1}
		Installed: {0} (up to date). ||| ติดตั้งแล้ว: {0} (ล่าสุดแล้ว)
		Installed: {0} (release {1}) ||| ติดตั้งแล้ว: {0} (รุ่น {1})
		Installed: {0} ||| ติดตั้งแล้ว: {0}
		Installed in {0} (release {1}) ||| ติดตั้งไว้ที่ {0} (รุ่น {1})
		Installed in {0} ||| ติดตั้งไว้ที่ {0}
		Not installed for any runner. ||| ยังไม่ได้ติดตั้งให้รันเนอร์ใด
		Installed for: {0} ||| ติดตั้งให้: {0}
		Update available: {0} (current: {1}). ||| มีอัปเดต: {0} (ปัจจุบัน: {1})
		Update available: {0} ||| มีอัปเดต: {0}
		Latest version: {0} ||| เวอร์ชันล่าสุด: {0}
		Latest release: {0}. Click Install to download it. ||| รุ่นล่าสุด: {0} คลิกติดตั้งเพื่อดาวน์โหลด
		Latest release: {0} (current: {1}). ||| รุ่นล่าสุด: {0} (ปัจจุบัน: {1})
		Up to date (release {0}). ||| ล่าสุดแล้ว (รุ่น {0})
		Up to date ({0}). ||| ล่าสุดแล้ว ({0})
		You are up to date ({0}). ||| คุณใช้รุ่นล่าสุดแล้ว ({0})
		No releases published yet (current: {0}). ||| ยังไม่มีรุ่นที่เผยแพร่ (ปัจจุบัน: {0})
		A new release is available ({0} -> {1}). Click Install to update. ||| มีรุ่นใหม่ ({0} -> {1}) คลิกติดตั้งเพื่ออัปเดต
		An update is available ({0} -> {1}). Click Install to update. ||| มีอัปเดต ({0} -> {1}) คลิกติดตั้งเพื่ออัปเดต
		A new release is available ({0}). Press Update. ||| มีรุ่นใหม่ ({0}) กดอัปเดต
		A new release is available. Press Update. ||| มีรุ่นใหม่ กดอัปเดต
		{0} is not downloaded yet. Press Update. ||| ยังไม่ได้ดาวน์โหลด {0} กดอัปเดต
		Not installed yet. Press Update to download it, then Build. ||| ยังไม่ได้ติดตั้ง กดอัปเดตเพื่อดาวน์โหลด แล้วกดบิลด์
		This Custom Runner has no GitHub URL yet. Use the gear > Change Settings. ||| รันเนอร์กำหนดเองนี้ยังไม่มี URL ของ GitHub ใช้ฟันเฟือง > เปลี่ยนการตั้งค่า
		Could not read the latest release. ||| อ่านรุ่นล่าสุดไม่ได้
		Could not check (offline?). ||| ตรวจสอบไม่ได้ (ออฟไลน์?)
		Could not check (offline or git missing). ||| ตรวจสอบไม่ได้ (ออฟไลน์หรือไม่มี git)
		Could not check: {0} ||| ตรวจสอบไม่ได้: {0}
		Could not check for updates: {0} ||| ตรวจหาอัปเดตไม่ได้: {0}
		Downloading darner.exe... ||| กำลังดาวน์โหลด darner.exe...
		Downloading darner.exe... {n0}% ||| กำลังดาวน์โหลด darner.exe... {n0}%
		Downloading darner.exe... {n0} MB ||| กำลังดาวน์โหลด darner.exe... {n0} MB
		Downloading victory.exe... ||| กำลังดาวน์โหลด victory.exe...
		Downloading FoxHound... ||| กำลังดาวน์โหลด FoxHound...
		Downloading larp.zip... ||| กำลังดาวน์โหลด larp.zip...
		Install failed: {0} ||| ติดตั้งไม่สำเร็จ: {0}
		ERROR: {0} ||| ข้อผิดพลาด: {0}
		victory.exe exited with code {0}. ||| victory.exe จบการทำงานด้วยรหัส {0}
		Could not load the {0} releases: {1} ||| โหลดรายการรุ่นของ {0} ไม่ได้: {1}
		Could not read the {0} release page: {1} ||| อ่านหน้ารุ่นของ {0} ไม่ได้: {1}
		Please continue from the log below. ||| โปรดทำต่อในบันทึกด้านล่าง
		Input: {0} ||| อินพุต: {0}
		Output: {0} ||| เอาต์พุต: {0}
		Loaded from {0} ||| โหลดจาก {0}
		# Launcher update
		Downloading update... ||| กำลังดาวน์โหลดอัปเดต...
		Downloading update... {n0}% ||| กำลังดาวน์โหลดอัปเดต... {n0}%
		Checking the download... ||| กำลังตรวจสอบไฟล์ที่ดาวน์โหลด...
		Extracting update... ||| กำลังแตกไฟล์อัปเดต...
		Installing update... ||| กำลังติดตั้งอัปเดต...
		Restarting launcher... ||| กำลังรีสตาร์ทลันเชอร์...
		Update {0} found, but its download is not ready yet. ||| พบอัปเดต {0} แต่ไฟล์ดาวน์โหลดยังไม่พร้อม
		Updating to {0}... the launcher restarts by itself. ||| กำลังอัปเดตเป็น {0}... ลันเชอร์จะรีสตาร์ทเอง
		Updating to {0}: {1} ||| กำลังอัปเดตเป็น {0}: {1}
		Update failed: {0} ||| อัปเดตไม่สำเร็จ: {0}
		Auto Update failed: {0} ||| อัปเดตอัตโนมัติไม่สำเร็จ: {0}
		# Save and settings
		Saved. Applies at the next start of darner.exe. ||| บันทึกแล้ว มีผลเมื่อเปิด darner.exe ครั้งถัดไป
		Saved. FoxHound uses them the next time it starts. ||| บันทึกแล้ว FoxHound จะใช้ค่านี้เมื่อเปิดครั้งถัดไป
		Run Foxhound.exe once first: the settings file is created then. ||| เปิด Foxhound.exe ก่อนหนึ่งครั้ง: ไฟล์การตั้งค่าจะถูกสร้างตอนนั้น
		Could not save: {0} ||| บันทึกไม่ได้: {0}
		Changes are written to {0} at once. Some take effect at the next start. ||| การเปลี่ยนแปลงจะเขียนลง {0} ทันที บางอย่างมีผลเมื่อเปิดครั้งถัดไป
		{0} = {1} written to settings.ini. ||| {0} = {1} เขียนลง settings.ini แล้ว
		Not written: {0} ||| ไม่ได้เขียน: {0}
		Not found yet. Start CNF once so its data\TITLE_ID\saves folder is created, then press Refresh. ||| ยังไม่พบ เปิด CNF หนึ่งครั้งเพื่อสร้างโฟลเดอร์ data\TITLE_ID\saves แล้วกดรีเฟรช
		No save folder yet. Install the Darner runner and run the game once; the folder is created automatically. ||| ยังไม่มีโฟลเดอร์เซฟ ติดตั้งรันเนอร์ Darner แล้วเล่นเกมหนึ่งครั้ง โฟลเดอร์จะถูกสร้างเอง
		No save folder yet. Run a Victory-based runner once; the folder is created automatically. ||| ยังไม่มีโฟลเดอร์เซฟ รันรันเนอร์ที่ใช้ Victory หนึ่งครั้ง โฟลเดอร์จะถูกสร้างเอง
		There is no saves.old backup to bring back yet. A backup is made the first time you press Install. ||| ยังไม่มีสำรอง saves.old ให้กู้คืน สำรองจะถูกสร้างครั้งแรกที่คุณกดติดตั้ง
		Re-Save brings back the saves from before Install for: {0}. The current saves folder is deleted. Continue? ||| กู้เซฟจะนำเซฟก่อนการติดตั้งกลับมาให้: {0} โฟลเดอร์เซฟปัจจุบันจะถูกลบ ทำต่อไหม?
		Re-Saved: {0}. ||| กู้เซฟแล้ว: {0}
		Re-Save failed: {0} ||| กู้เซฟไม่สำเร็จ: {0}
		Saved. No launch options. It starts normally. ||| บันทึกแล้ว ไม่มีตัวเลือกการเปิด เกมเปิดตามปกติ
		Saved. {n0} variable(s), arguments: {1} ||| บันทึกแล้ว ตัวแปร {n0} รายการ, อาร์กิวเมนต์: {1}
		Saved. {n0} variable(s) ||| บันทึกแล้ว ตัวแปร {n0} รายการ
		{0} {n1} row(s) skipped. {2} ||| {0} ข้าม {n1} แถว {2}
		{0} Skipped {n1} line(s). {2} ||| {0} ข้าม {n1} บรรทัด {2}
		Row {n0}: {1} ||| แถว {n0}: {1}
		Add a name. ||| ใส่ชื่อ
		A name cannot contain =. ||| ชื่อต้องไม่มี =
		This name is already in a row above. ||| ชื่อนี้มีอยู่แล้วในแถวด้านบน
		Not saved: {0} ||| ไม่ได้บันทึก: {0}
		Nothing to paste: copy lines like NAME=value first. ||| ไม่มีอะไรให้วาง: คัดลอกบรรทัดแบบ NAME=value ก่อน
		Nothing to copy yet. ||| ยังไม่มีอะไรให้คัดลอก
		Copied {n0} variable(s) to the clipboard. ||| คัดลอกตัวแปร {n0} รายการไปยังคลิปบอร์ดแล้ว
		Could not copy: {0} ||| คัดลอกไม่ได้: {0}
		Remove all variables ||| ลบตัวแปรทั้งหมด
		Remove all {n0} environment variable(s) for {1}? ||| ลบตัวแปรสภาพแวดล้อมทั้ง {n0} รายการของ {1}?
		No runners are installed yet. Install one on the Launch page first. ||| ยังไม่มีรันเนอร์ที่ติดตั้ง ติดตั้งก่อนหนึ่งตัวในหน้าเปิดเกม
		No GitHub URL set yet. Set it in Custom Runners above. ||| ยังไม่ได้ตั้ง URL ของ GitHub ตั้งได้ในรันเนอร์กำหนดเองด้านบน
		No GitHub URL is set for this runner yet. ||| รันเนอร์นี้ยังไม่ได้ตั้ง URL ของ GitHub
		# Message boxes
		Stop the game before deleting {0}. ||| หยุดเกมก่อนลบ {0}
		There is no {0} to delete yet. Install the runner first. ||| ยังไม่มี {0} ให้ลบ ติดตั้งรันเนอร์ก่อน
		There is nothing to delete yet. Install the runner first. ||| ยังไม่มีอะไรให้ลบ ติดตั้งรันเนอร์ก่อน
		Wait until {0} has finished. ||| รอให้ {0} ทำงานเสร็จก่อน
		The file must be {0}. ||| ไฟล์ต้องเป็น {0}
		Could not delete {0}: {1} ||| ลบ {0} ไม่ได้: {1}
		Install darner.exe first (Install last or Install old). ||| ติดตั้ง darner.exe ก่อน (ติดตั้งล่าสุด หรือ ติดตั้งรุ่นเก่า)
		Set the Game Folder in Settings first. victory.exe is downloaded into it. ||| ตั้งโฟลเดอร์เกมในการตั้งค่าก่อน victory.exe จะถูกดาวน์โหลดลงในนั้น
		{0} is not in the CNF folder. Install CNF again. ||| ไม่มี {0} ในโฟลเดอร์ CNF ติดตั้ง CNF ใหม่
		Could not start {0}: {1} ||| เปิด {0} ไม่ได้: {1}
		Could not open the file: {0} ||| เปิดไฟล์ไม่ได้: {0}
		Could not open the folder: {0} ||| เปิดโฟลเดอร์ไม่ได้: {0}
		Could not open browser: {0} ||| เปิดเบราว์เซอร์ไม่ได้: {0}
		Failed to delete {0}: {1} ||| ลบ {0} ไม่สำเร็จ: {1}
		Delete {0}? Its whole folder is removed, including everything saved in it. ||| ลบ {0}? ทั้งโฟลเดอร์จะถูกลบ รวมถึงทุกอย่างที่บันทึกไว้ในนั้น
		Delete everything in the mods folder of {0}? ||| ลบทุกอย่างในโฟลเดอร์ม็อดของ {0}?
		Some files could not be deleted: ||| ลบบางไฟล์ไม่ได้:
		Could not move CNF-Larp: {0} ||| ย้าย CNF-Larp ไม่ได้: {0}
		CNF-Larp was moved to: {0} ||| ย้าย CNF-Larp ไปที่: {0} แล้ว
		# Layout captions
		Update available ||| มีอัปเดต
		Minimize ||| ย่อหน้าต่าง
		Maximize ||| ขยายเต็มจอ
		Status colors ||| สีสถานะ
		GPU: AMD ||| การ์ดจอ: AMD
		GPU: NVIDIA ||| การ์ดจอ: NVIDIA
		Console: Series S ||| คอนโซล: Series S
		Console: Series X ||| คอนโซล: Series X
		Game Folder and Game Exe are not selected. Please select them in Settings. ||| ยังไม่ได้เลือกโฟลเดอร์เกมและไฟล์ exe ของเกม โปรดเลือกในการตั้งค่า
		Set up a runner to play it from here. ||| ตั้งค่ารันเนอร์เพื่อเล่นจากที่นี่
		One-Click Play ||| เล่นในคลิกเดียว
		New Setup ||| สร้างชุดตั้งค่าใหม่
		Delete Setup ||| ลบชุดตั้งค่า
		▶  Play ||| ▶  เล่น
		Play Series S ||| เล่นแบบ Series S
		Play Series X ||| เล่นแบบ Series X
		Nothing is set up yet. Click Setup to choose what this button plays. ||| ยังไม่ได้ตั้งค่าอะไรเลย กด ตั้งค่า เพื่อเลือกว่าปุ่มนี้จะเล่นอะไร
		Setup ||| ตั้งค่า
		☕  Support the Launcher ||| ☕  สนับสนุนลันเชอร์
		Change folder ||| เปลี่ยนโฟลเดอร์
		Check a manually added darner.exe ||| ตรวจสอบ darner.exe ที่เพิ่มเอง
		Delete darner.exe ||| ลบ darner.exe
		Delete everything ||| ลบทั้งหมด
		Frame generation type ||| ประเภทการสร้างเฟรม
		Frame generation ||| การสร้างเฟรม
		Console ||| คอนโซล
		Input (Series X) ||| อินพุต (Series X)
		Render size (Series S) ||| ขนาดการเรนเดอร์ (Series S)
		Output (Series X) ||| เอาต์พุต (Series X)
		Aspect ratio ||| อัตราส่วนภาพ
		Output (Series S) ||| เอาต์พุต (Series S)
		DLSS mode ||| โหมด DLSS
		DLSS model ||| โมเดล DLSS
		Texture quality ||| คุณภาพเท็กซ์เจอร์
		FPS limit ||| จำกัด FPS
		MFG unlocker (a mod) ||| ตัวปลดล็อก MFG (ม็อด)
		Stats panel ||| แผงสถิติ
		Fullscreen ||| เต็มจอ
		Other Settings ||| การตั้งค่าอื่น ๆ
		Frame-rate line ||| บรรทัดอัตราเฟรม
		Capture the mouse ||| ล็อกเมาส์ไว้ในเกม
		Save Settings ||| บันทึกการตั้งค่า
		darner-settings.txt does not exist yet. Start Darner once: the game creates it. ||| ยังไม่มี darner-settings.txt เปิด Darner หนึ่งครั้ง แล้วเกมจะสร้างไฟล์นี้ขึ้นมา
		Get DLSS ||| ดาวน์โหลด DLSS
		Get FSR ||| ดาวน์โหลด FSR
		Open darner-settings.txt ||| เปิด darner-settings.txt
		Darner Settings ||| การตั้งค่า Darner
		Preload Shaders ||| โหลดเชดเดอร์ล่วงหน้า
		Report ||| รายงาน
		Leader ||| ผู้นำ
		Check a manually added victory.exe ||| ตรวจสอบ victory.exe ที่เพิ่มเอง
		Delete victory.exe ||| ลบ victory.exe
		Original CNF ||| CNF ต้นฉบับ
		larp.zip from the CNF release page. ||| larp.zip จากหน้ารุ่นของ CNF
		Larpcity (Community) ||| Larpcity (ชุมชน)
		The nvidia-FULL or amd-FULL community build. ||| บิลด์ชุมชน nvidia-FULL หรือ amd-FULL
		The zip release of the AMD build. ||| รุ่น zip ของบิลด์ AMD
		Choose the CNF folder ||| เลือกโฟลเดอร์ CNF
		Move the CNF folder ||| ย้ายตำแหน่งโฟลเดอร์ CNF
		Use the default folder ||| ใช้โฟลเดอร์เริ่มต้น
		The original CNF keeps its folder name: CNF-Larp. ||| CNF ต้นฉบับใช้ชื่อโฟลเดอร์เดิม: CNF-Larp
		Picture Settings ||| การตั้งค่าภาพ
		Other Settings (untested) ||| การตั้งค่าอื่น ๆ (ยังไม่ได้ทดสอบ)
		Choose a CNF build. ||| เลือกบิลด์ CNF
		Open FoxHound ||| เปิด FoxHound
		FoxHound Settings ||| การตั้งค่า FoxHound
		Resolution ||| ความละเอียด
		Display ||| โหมดการแสดงผล
		Textures ||| เท็กซ์เจอร์
		Priority ||| ลำดับความสำคัญ
		Profile ||| โปรไฟล์
		Ambient light ||| แสงแวดล้อม
		Water ||| น้ำ
		Log level ||| ระดับล็อก
		Auto-Save ||| เซฟอัตโนมัติ
		Install backs up your saves to saves.old first. Re-Save brings back the saves from before Install. ||| ติดตั้ง จะสำรองเซฟของคุณไว้ที่ saves.old ก่อน กู้เซฟ จะนำเซฟจากก่อนการติดตั้งกลับมา
		VIctory Based Runners ||| รันเนอร์ที่ใช้ VIctory
		Custom Runner 1: GitHub URL ||| รันเนอร์กำหนดเอง 1: URL ของ GitHub
		Custom Runner 2: GitHub URL ||| รันเนอร์กำหนดเอง 2: URL ของ GitHub
		Custom Runner 3: GitHub URL ||| รันเนอร์กำหนดเอง 3: URL ของ GitHub
		Name ||| ชื่อ
		Value ||| ค่า
		Launcher ||| ลันเชอร์
		Game Setup ||| ตั้งค่าเกม
		Launch Options ||| ตัวเลือกการเปิดเกม
		Runner ||| รันเนอร์
		Extra arguments ||| อาร์กิวเมนต์เพิ่มเติม
		Environment variables ||| ตัวแปรสภาพแวดล้อม
		No environment variables yet. ||| ยังไม่มีตัวแปรสภาพแวดล้อม
		+ Add Variable ||| + เพิ่มตัวแปร
		Paste ||| วาง
		Copy ||| คัดลอก
		Remove All ||| ลบออกทั้งหมด
		Cool Start ||| เริ่มแบบล้างแคช
		Runners folder ||| โฟลเดอร์รันเนอร์
		Cache folder ||| โฟลเดอร์แคช
		Caches ||| แคช
		Pipeline cache ||| แคชไปป์ไลน์
		Darner cache ||| แคช Darner
		Original CNF cache ||| แคช CNF ต้นฉบับ
		Larpcity (Community) cache ||| แคช Larpcity (ชุมชน)
		Larp-AMD cache ||| แคช Larp-AMD
		Options ||| ตัวเลือก
		Use Recommended Settings ||| ใช้การตั้งค่าที่แนะนำ
		Rename ||| เปลี่ยนชื่อ
		Remove ||| เอาออก
		""";
	/// <summary>
	/// Italian keeps some English words unchanged ('Home ||| Home', 'OK ||| OK', 'Menu ||| Menu',
	/// 'Launcher ||| Launcher'). Those rows still stay in the table so it keeps the shared row
	/// list. Different English texts can meet in one Italian word: 'Updated' and 'Up to date' both
	/// read 'Aggiornato'. Apostrophes such as in "l'ultima" need no escaping in a raw string. Where
	/// the English uses '(s)' for plurals, Italian uses slash forms such as 'variabile/i'. With
	/// {n0} as 2, 'Saved. {n0} variable(s)' becomes 'Salvato. 2 variabile/i'.
	/// </summary>
	internal const string ItData = """
		# Navigation and captions
		Home ||| Home
		Launch ||| Avvio
		Saves ||| Salvataggi
		Mods ||| Mod
		Release Notes ||| Note di rilascio
		Port Status ||| Stato dei port
		Settings ||| Impostazioni
		Language ||| Lingua
		Install ||| Installa
		Install / Update ||| Installa / Aggiorna
		⚙  Build ||| ⚙  Compila
		Build ||| Compila
		Update Source ||| Aggiorna sorgente
		Update ||| Aggiorna
		Install last ||| Installa l'ultima
		Install old ||| Installa vecchia
		Check ||| Controlla
		Check for updates ||| Controlla aggiornamenti
		Play ||| Gioca
		Stop ||| Ferma
		Send ||| Invia
		Open ||| Apri
		Refresh ||| Ricarica
		Clear ||| Svuota
		Delete ||| Elimina
		Save ||| Salva
		Browse... ||| Sfoglia...
		Reset ||| Ripristina
		Releases ||| Release
		Change Settings ||| Cambia impostazioni
		Game Folder ||| Cartella del gioco
		Game Exe ||| Exe del gioco
		Custom Runners ||| Runner personalizzati
		Runners ||| Elenco runner
		Storage ||| Archiviazione
		Close ||| Chiudi
		Cancel ||| Annulla
		OK ||| OK
		Error ||| Errore
		Open folder ||| Apri cartella
		Update Now ||| Aggiorna ora
		Open Release ||| Apri release
		■  Stop Game ||| ■  Ferma gioco
		▶  Launch Game ||| ▶  Avvia gioco
		Auto Update: ON ||| Aggiornamento automatico: ON
		Auto Update: OFF ||| Aggiornamento automatico: OFF
		Discord RPC: ON ||| Discord RPC: ON
		Discord RPC: OFF ||| Discord RPC: OFF
		Show Pre-launch Tips: ON ||| Consigli prima dell'avvio: ON
		Show Pre-launch Tips: OFF ||| Consigli prima dell'avvio: OFF
		Review Before Build: ON ||| Revisione prima della compilazione: ON
		Review Before Build: OFF ||| Revisione prima della compilazione: OFF
		(installed) ||| (installata)
		(experimental) ||| (sperimentale)
		{0}  (installed) ||| {0}  (installata)
		{0}  (experimental) ||| {0}  (sperimentale)
		{0}  (newest) ||| {0}  (più recente)
		# Key bindings window
		Key bindings ||| Assegnazione tasti
		Mouse and keyboard ||| Mouse e tastiera
		Sensitivity ||| Sensibilità
		Move up ||| Muovi su
		Move down ||| Muovi giù
		Move left ||| Muovi a sinistra
		Move right ||| Muovi a destra
		Right trigger (RT) ||| Grilletto destro (RT)
		Left trigger (LT) ||| Grilletto sinistro (LT)
		Left bumper (LB) ||| Dorsale sinistro (LB)
		Right bumper (RB) ||| Dorsale destro (RB)
		Left stick click (LS) ||| Clic levetta sinistra (LS)
		Right stick click (RS) ||| Clic levetta destra (RS)
		Menu ||| Menu
		View ||| Visualizza
		D-pad up ||| Croce direzionale su
		D-pad down ||| Croce direzionale giù
		D-pad left ||| Croce direzionale sinistra
		D-pad right ||| Croce direzionale destra
		Turn on "Mouse and keyboard" and save. In the game, press F1 > Key bindings (mouse and keyboard) to change the keys. They are saved in bindings.ini in {0}. ||| Attiva "Mouse e tastiera" e salva. Nel gioco premi F1 > Assegnazione tasti (mouse e tastiera) per cambiare i tasti. Sono salvati in bindings.ini in {0}.
		# Combo items
		Off ||| Disattivato
		On ||| Attivato
		Auto ||| Automatico
		Default ||| Predefinito
		Full ||| Piena
		Half ||| Metà
		No cap ||| Nessun limite
		On + Boost ||| Attivato + Boost
		Preset {0} ||| Preset {0}
		Quality ||| Qualità
		Balanced ||| Bilanciato
		Performance ||| Prestazioni
		Ultra Performance ||| Prestazioni ultra
		Normal ||| Normale
		Above normal ||| Sopra il normale
		High ||| Alta
		1080p class: Series S (lightest) ||| Classe 1080p: Series S (la più leggera)
		1440p: Series X (tested) ||| 1440p: Series X (testato)
		4K: Series X profile ||| 4K: profilo Series X
		Fullscreen (borderless) ||| Schermo intero (senza bordi)
		Borderless window ||| Finestra senza bordi
		Window with a title bar ||| Finestra con barra del titolo
		30 fps (the title's own) ||| 30 fps (quelli del gioco)
		60 fps (experimental) ||| 60 fps (sperimentale)
		Detail on demand ||| Dettagli su richiesta
		All detail loaded ||| Tutti i dettagli caricati
		Profile {n0} ||| Profilo {n0}
		# File and folder pickers
		Select the game folder ||| Seleziona la cartella del gioco
		Select the game exe (Game.exe) ||| Seleziona l'exe del gioco (Game.exe)
		Game executable (*.exe) ||| Eseguibile del gioco (*.exe)
		All files ||| Tutti i file
		Choose the folder with your game files and exe ||| Scegli la cartella con i file del gioco e l'exe
		Choose the {0} you added yourself ||| Scegli il {0} che hai aggiunto tu
		Game exe (game_scarlett_master.exe) ||| Exe del gioco (game_scarlett_master.exe)
		Streamline folder (bin\x64) ||| Cartella Streamline (bin\x64)
		# Dialogs
		Before you launch ||| Prima dell'avvio
		Don't show this again ||| Non mostrare più
		Before the game starts: ||| Prima che il gioco parta:
		• The Pipeline option no longer exists. The game already collects its cache while you play. By the second or third time you play, the pipelines are built. ||| • L'opzione Pipeline non esiste più. Il gioco raccoglie già la sua cache mentre giochi. Dalla seconda o terza partita le pipeline sono pronte.
		• The Xbox Series S / X option does not work with some runners. If you get a black screen or a crash, try the other Xbox Series version. ||| • L'opzione Xbox Series S / X non funziona con alcuni runner. Se vedi uno schermo nero o un crash, prova l'altra versione di Xbox Series.
		• Using each runner's recommended settings is advised. You can see the recommended settings and what they do in Settings. ||| • Si consiglia di usare le impostazioni raccomandate di ogni runner. Puoi vedere le impostazioni raccomandate e cosa fanno in Impostazioni.
		Install an older version ||| Installa una versione precedente
		Choose a release of {0} to download: ||| Scegli una release di {0} da scaricare:
		Choose a {0} release to download: ||| Scegli una release di {0} da scaricare:
		Choose a {0} version to download: ||| Scegli una versione di {0} da scaricare:
		No releases with a {0} were found. ||| Nessuna release con {0} trovata.
		Rename runner ||| Rinomina runner
		Name for this Custom Runner: ||| Nome per questo runner personalizzato:
		Move CNF folder ||| Sposta cartella CNF
		Preparing the move... ||| Preparazione dello spostamento...
		Moving CNF-Larp: {0}% ({1} of {2}) ||| Spostamento di CNF-Larp: {0}% ({1} di {2})
		Re-Save ||| Ripristina salvataggi
		Which runner's saves do you want to bring back? ||| Di quale runner vuoi recuperare i salvataggi?
		All ({0}) ||| Tutti ({0})
		# Status lines
		Working... ||| In corso...
		Running... ||| In esecuzione...
		Stopped. ||| Fermato.
		Checking... ||| Controllo...
		Checking for updates... ||| Controllo aggiornamenti...
		Loading... ||| Caricamento...
		Loading releases... ||| Caricamento release...
		Unpacking... ||| Estrazione...
		Updated ||| Aggiornato
		Updated: {0} ||| Aggiornato: {0}
		Failed to load: {0} ||| Caricamento non riuscito: {0}
		Top 3 avg: {0}% · Reached: {1} ||| Media top 3: {0}% · Raggiunto: {1}
		Please select a runner ||| Seleziona un runner
		Not installed ||| Non installato
		Downloaded, not built ||| Scaricato, non compilato
		Git is unavailable ||| Git non disponibile
		Up to date ||| Aggiornato
		Up to date. ||| Aggiornato.
		New update available ||| Nuovo aggiornamento disponibile
		Source newer than build ||| Sorgente più recente della build
		Could not check for updates ||| Impossibile controllare gli aggiornamenti
		unknown ||| sconosciuta
		Emulator version: - ||| Versione emulatore: -
		Emulator version: not installed ||| Versione emulatore: non installato
		Emulator version: {0} ||| Versione emulatore: {0}
		Source: {0} · not built yet ||| Sorgente: {0} · non ancora compilato
		Source: {0} · built: {1} ||| Sorgente: {0} · compilato: {1}
		Green: Runner is installed and up to date. ||| Verde: il runner è installato e aggiornato.
		Red: Runner repository was deleted or is no longer working. ||| Rosso: il repository del runner è stato eliminato o non funziona più.
		Yellow: New source upstream (Update Source), or downloaded but not built yet (Build). ||| Giallo: nuovo sorgente disponibile (Aggiorna sorgente), oppure scaricato ma non ancora compilato (Compila).
		Yellow: Runner is installed, but an update is available. ||| Giallo: il runner è installato, ma c'è un aggiornamento disponibile.
		Black: Runner is not built yet. ||| Nero: il runner non è ancora compilato.
		Black: Runner is not installed yet. ||| Nero: il runner non è ancora installato.
		Not installed yet. Click Install. ||| Non ancora installato. Clicca Installa.
		Installed (manual install). ||| Installato (installazione manuale).
		Installed: {0}. Update available: {1}. ||| Installato: {0}. Aggiornamento disponibile: {1}.
		Installed: {0} (up to date). ||| Installato: {0} (aggiornato).
		Installed: {0} (release {1}) ||| Installato: {0} (release {1})
		Installed: {0} ||| Installato: {0}
		Installed in {0} (release {1}) ||| Installato in {0} (release {1})
		Installed in {0} ||| Installato in {0}
		Not installed for any runner. ||| Non installato per nessun runner.
		Installed for: {0} ||| Installato per: {0}
		Update available: {0} (current: {1}). ||| Aggiornamento disponibile: {0} (attuale: {1}).
		Update available: {0} ||| Aggiornamento disponibile: {0}
		Latest version: {0} ||| Ultima versione: {0}
		Latest release: {0}. Click Install to download it. ||| Ultima release: {0}. Clicca Installa per scaricarla.
		Latest release: {0} (current: {1}). ||| Ultima release: {0} (attuale: {1}).
		Up to date (release {0}). ||| Aggiornato (release {0}).
		Up to date ({0}). ||| Aggiornato ({0}).
		You are up to date ({0}). ||| Sei aggiornato ({0}).
		No releases published yet (current: {0}). ||| Nessuna release pubblicata (attuale: {0}).
		A new release is available ({0} -> {1}). Click Install to update. ||| È disponibile una nuova release ({0} -> {1}). Clicca Installa per aggiornare.
		An update is available ({0} -> {1}). Click Install to update. ||| È disponibile un aggiornamento ({0} -> {1}). Clicca Installa per aggiornare.
		A new release is available ({0}). Press Update. ||| È disponibile una nuova release ({0}). Premi Aggiorna.
		A new release is available. Press Update. ||| È disponibile una nuova release. Premi Aggiorna.
		{0} is not downloaded yet. Press Update. ||| {0} non è ancora scaricato. Premi Aggiorna.
		Not installed yet. Press Update to download it, then Build. ||| Non ancora installato. Premi Aggiorna per scaricarlo, poi Compila.
		This Custom Runner has no GitHub URL yet. Use the gear > Change Settings. ||| Questo runner personalizzato non ha ancora un URL GitHub. Usa l'ingranaggio > Cambia impostazioni.
		Could not read the latest release. ||| Impossibile leggere l'ultima release.
		Could not check (offline?). ||| Impossibile controllare (offline?).
		Could not check (offline or git missing). ||| Impossibile controllare (offline o git mancante).
		Could not check: {0} ||| Impossibile controllare: {0}
		Could not check for updates: {0} ||| Impossibile controllare gli aggiornamenti: {0}
		Downloading darner.exe... ||| Download di darner.exe...
		Downloading darner.exe... {n0}% ||| Download di darner.exe... {n0}%
		Downloading darner.exe... {n0} MB ||| Download di darner.exe... {n0} MB
		Downloading victory.exe... ||| Download di victory.exe...
		Downloading FoxHound... ||| Download di FoxHound...
		Downloading larp.zip... ||| Download di larp.zip...
		Install failed: {0} ||| Installazione non riuscita: {0}
		ERROR: {0} ||| ERRORE: {0}
		victory.exe exited with code {0}. ||| victory.exe è terminato con codice {0}.
		Could not load the {0} releases: {1} ||| Impossibile caricare le release di {0}: {1}
		Could not read the {0} release page: {1} ||| Impossibile leggere la pagina delle release di {0}: {1}
		Please continue from the log below. ||| Continua dal log qui sotto.
		Input: {0} ||| Ingresso: {0}
		Output: {0} ||| Uscita: {0}
		Loaded from {0} ||| Caricato da {0}
		# Launcher update
		Downloading update... ||| Download dell'aggiornamento...
		Downloading update... {n0}% ||| Download dell'aggiornamento... {n0}%
		Checking the download... ||| Verifica del download...
		Extracting update... ||| Estrazione dell'aggiornamento...
		Installing update... ||| Installazione dell'aggiornamento...
		Restarting launcher... ||| Riavvio del launcher...
		Update {0} found, but its download is not ready yet. ||| Trovato l'aggiornamento {0}, ma il download non è ancora pronto.
		Updating to {0}... the launcher restarts by itself. ||| Aggiornamento a {0}... il launcher si riavvia da solo.
		Updating to {0}: {1} ||| Aggiornamento a {0}: {1}
		Update failed: {0} ||| Aggiornamento non riuscito: {0}
		Auto Update failed: {0} ||| Aggiornamento automatico non riuscito: {0}
		# Save and settings
		Saved. Applies at the next start of darner.exe. ||| Salvato. Si applica al prossimo avvio di darner.exe.
		Saved. FoxHound uses them the next time it starts. ||| Salvato. FoxHound li userà al prossimo avvio.
		Run Foxhound.exe once first: the settings file is created then. ||| Avvia prima Foxhound.exe una volta: il file delle impostazioni viene creato allora.
		Could not save: {0} ||| Impossibile salvare: {0}
		Changes are written to {0} at once. Some take effect at the next start. ||| Le modifiche vengono scritte subito in {0}. Alcune hanno effetto al prossimo avvio.
		{0} = {1} written to settings.ini. ||| {0} = {1} scritto in settings.ini.
		Not written: {0} ||| Non scritto: {0}
		Not found yet. Start CNF once so its data\TITLE_ID\saves folder is created, then press Refresh. ||| Non ancora trovata. Avvia CNF una volta perché venga creata la cartella data\TITLE_ID\saves, poi premi Ricarica.
		No save folder yet. Install the Darner runner and run the game once; the folder is created automatically. ||| Ancora nessuna cartella dei salvataggi. Installa il runner Darner e avvia il gioco una volta; la cartella viene creata automaticamente.
		No save folder yet. Run a Victory-based runner once; the folder is created automatically. ||| Ancora nessuna cartella dei salvataggi. Avvia una volta un runner basato su Victory; la cartella viene creata automaticamente.
		There is no saves.old backup to bring back yet. A backup is made the first time you press Install. ||| Non c'è ancora un backup saves.old da recuperare. Il backup viene creato la prima volta che premi Installa.
		Re-Save brings back the saves from before Install for: {0}. The current saves folder is deleted. Continue? ||| Ripristina recupera i salvataggi di prima dell'installazione per: {0}. La cartella dei salvataggi attuale viene eliminata. Continuare?
		Re-Saved: {0}. ||| Salvataggi ripristinati: {0}.
		Re-Save failed: {0} ||| Ripristino non riuscito: {0}
		Saved. No launch options. It starts normally. ||| Salvato. Nessuna opzione di avvio. Si avvia normalmente.
		Saved. {n0} variable(s), arguments: {1} ||| Salvato. {n0} variabile/i, argomenti: {1}
		Saved. {n0} variable(s) ||| Salvato. {n0} variabile/i
		{0} {n1} row(s) skipped. {2} ||| {0} {n1} riga/e saltata/e. {2}
		{0} Skipped {n1} line(s). {2} ||| {0} Saltata/e {n1} riga/e. {2}
		Row {n0}: {1} ||| Riga {n0}: {1}
		Add a name. ||| Aggiungi un nome.
		A name cannot contain =. ||| Un nome non può contenere =.
		This name is already in a row above. ||| Questo nome è già in una riga sopra.
		Not saved: {0} ||| Non salvato: {0}
		Nothing to paste: copy lines like NAME=value first. ||| Niente da incollare: copia prima righe come NAME=value.
		Nothing to copy yet. ||| Ancora niente da copiare.
		Copied {n0} variable(s) to the clipboard. ||| Copiate {n0} variabile/i negli appunti.
		Could not copy: {0} ||| Impossibile copiare: {0}
		Remove all variables ||| Rimuovi tutte le variabili
		Remove all {n0} environment variable(s) for {1}? ||| Rimuovere tutte le {n0} variabili d'ambiente di {1}?
		No runners are installed yet. Install one on the Launch page first. ||| Nessun runner ancora installato. Installane uno prima nella pagina Avvio.
		No GitHub URL set yet. Set it in Custom Runners above. ||| Nessun URL GitHub impostato. Impostalo sopra in Runner personalizzati.
		No GitHub URL is set for this runner yet. ||| Per questo runner non è ancora impostato un URL GitHub.
		# Message boxes
		Stop the game before deleting {0}. ||| Ferma il gioco prima di eliminare {0}.
		There is no {0} to delete yet. Install the runner first. ||| Non c'è ancora nessun {0} da eliminare. Installa prima il runner.
		There is nothing to delete yet. Install the runner first. ||| Non c'è ancora niente da eliminare. Installa prima il runner.
		Wait until {0} has finished. ||| Attendi che {0} abbia finito.
		The file must be {0}. ||| Il file deve essere {0}.
		Could not delete {0}: {1} ||| Impossibile eliminare {0}: {1}
		Install darner.exe first (Install last or Install old). ||| Installa prima darner.exe (Installa l'ultima o Installa vecchia).
		Set the Game Folder in Settings first. victory.exe is downloaded into it. ||| Imposta prima la cartella del gioco in Impostazioni. victory.exe viene scaricato lì.
		{0} is not in the CNF folder. Install CNF again. ||| {0} non è nella cartella di CNF. Reinstalla CNF.
		Could not start {0}: {1} ||| Impossibile avviare {0}: {1}
		Could not open the file: {0} ||| Impossibile aprire il file: {0}
		Could not open the folder: {0} ||| Impossibile aprire la cartella: {0}
		Could not open browser: {0} ||| Impossibile aprire il browser: {0}
		Failed to delete {0}: {1} ||| Eliminazione di {0} non riuscita: {1}
		Delete {0}? Its whole folder is removed, including everything saved in it. ||| Eliminare {0}? Viene rimossa l'intera cartella, compreso tutto ciò che vi è salvato.
		Delete everything in the mods folder of {0}? ||| Eliminare tutto nella cartella delle mod di {0}?
		Some files could not be deleted: ||| Alcuni file non sono stati eliminati:
		Could not move CNF-Larp: {0} ||| Impossibile spostare CNF-Larp: {0}
		CNF-Larp was moved to: {0} ||| CNF-Larp è stato spostato in: {0}
		# Layout captions
		Update available ||| Aggiornamento disponibile
		Minimize ||| Riduci a icona
		Maximize ||| Ingrandisci
		Status colors ||| Colori di stato
		GPU: AMD ||| GPU: AMD
		GPU: NVIDIA ||| GPU: NVIDIA
		Console: Series S ||| Console: Series S
		Console: Series X ||| Console: Series X
		Game Folder and Game Exe are not selected. Please select them in Settings. ||| La cartella del gioco e l'exe del gioco non sono selezionati. Selezionali in Impostazioni.
		Set up a runner to play it from here. ||| Configura un runner per giocarci da qui.
		One-Click Play ||| Gioca con un clic
		New Setup ||| Nuova configurazione
		Delete Setup ||| Elimina configurazione
		▶  Play ||| ▶  Gioca
		Play Series S ||| Gioca su Series S
		Play Series X ||| Gioca su Series X
		Nothing is set up yet. Click Setup to choose what this button plays. ||| Non c'è ancora nulla di configurato. Fai clic su Configura per scegliere cosa avvia questo pulsante.
		Setup ||| Configura
		☕  Support the Launcher ||| ☕  Sostieni il launcher
		Change folder ||| Cambia cartella
		Check a manually added darner.exe ||| Controlla un darner.exe aggiunto a mano
		Delete darner.exe ||| Elimina darner.exe
		Delete everything ||| Elimina tutto
		Frame generation type ||| Tipo di generazione dei fotogrammi
		Frame generation ||| Generazione dei fotogrammi
		Console ||| Console
		Input (Series X) ||| Ingresso (Series X)
		Render size (Series S) ||| Dimensione di rendering (Series S)
		Output (Series X) ||| Uscita (Series X)
		Aspect ratio ||| Proporzioni
		Output (Series S) ||| Uscita (Series S)
		DLSS mode ||| Modalità DLSS
		DLSS model ||| Modello DLSS
		Texture quality ||| Qualità delle texture
		FPS limit ||| Limite FPS
		MFG unlocker (a mod) ||| Sblocco MFG (una mod)
		Stats panel ||| Pannello statistiche
		Fullscreen ||| Schermo intero
		Other Settings ||| Altre impostazioni
		Frame-rate line ||| Riga del frame rate
		Capture the mouse ||| Cattura il mouse
		Save Settings ||| Salva impostazioni
		darner-settings.txt does not exist yet. Start Darner once: the game creates it. ||| darner-settings.txt non esiste ancora. Avvia Darner una volta: il gioco lo crea.
		Get DLSS ||| Ottieni DLSS
		Get FSR ||| Ottieni FSR
		Open darner-settings.txt ||| Apri darner-settings.txt
		Darner Settings ||| Impostazioni di Darner
		Preload Shaders ||| Precarica shader
		Report ||| Rapporto
		Leader ||| In testa
		Check a manually added victory.exe ||| Controlla un victory.exe aggiunto a mano
		Delete victory.exe ||| Elimina victory.exe
		Original CNF ||| CNF originale
		larp.zip from the CNF release page. ||| larp.zip dalla pagina delle release di CNF.
		Larpcity (Community) ||| Larpcity (comunità)
		The nvidia-FULL or amd-FULL community build. ||| La build della comunità nvidia-FULL o amd-FULL.
		The zip release of the AMD build. ||| La release zip della build AMD.
		Choose the CNF folder ||| Scegli la cartella CNF
		Move the CNF folder ||| Sposta la cartella CNF
		Use the default folder ||| Usa la cartella predefinita
		The original CNF keeps its folder name: CNF-Larp. ||| Il CNF originale mantiene il nome della sua cartella: CNF-Larp.
		Picture Settings ||| Impostazioni immagine
		Other Settings (untested) ||| Altre impostazioni (non testate)
		Choose a CNF build. ||| Scegli una build di CNF.
		Open FoxHound ||| Apri FoxHound
		FoxHound Settings ||| Impostazioni di FoxHound
		Resolution ||| Risoluzione
		Display ||| Modalità schermo
		Textures ||| Texture
		Priority ||| Priorità
		Profile ||| Profilo
		Ambient light ||| Luce ambientale
		Water ||| Acqua
		Log level ||| Livello di log
		Auto-Save ||| Salvataggio automatico
		Install backs up your saves to saves.old first. Re-Save brings back the saves from before Install. ||| Installa salva prima una copia dei tuoi salvataggi in saves.old. Ripristina salvataggi riporta i salvataggi di prima di Installa.
		VIctory Based Runners ||| Runner basati su VIctory
		Custom Runner 1: GitHub URL ||| Runner personalizzato 1: URL GitHub
		Custom Runner 2: GitHub URL ||| Runner personalizzato 2: URL GitHub
		Custom Runner 3: GitHub URL ||| Runner personalizzato 3: URL GitHub
		Name ||| Nome
		Value ||| Valore
		Launcher ||| Launcher
		Game Setup ||| Configurazione del gioco
		Launch Options ||| Opzioni di avvio
		Runner ||| Runner
		Extra arguments ||| Argomenti aggiuntivi
		Environment variables ||| Variabili d'ambiente
		No environment variables yet. ||| Ancora nessuna variabile d'ambiente.
		+ Add Variable ||| + Aggiungi variabile
		Paste ||| Incolla
		Copy ||| Copia
		Remove All ||| Rimuovi tutte
		Cool Start ||| Avvio a freddo
		Runners folder ||| Cartella dei runner
		Cache folder ||| Cartella della cache
		Caches ||| Memorie cache
		Pipeline cache ||| Cache delle pipeline
		Darner cache ||| Cache di Darner
		Original CNF cache ||| Cache del CNF originale
		Larpcity (Community) cache ||| Cache di Larpcity (comunità)
		Larp-AMD cache ||| Cache di Larp-AMD
		Options ||| Opzioni
		Use Recommended Settings ||| Usa impostazioni consigliate
		Rename ||| Rinomina
		Remove ||| Rimuovi
		""";
	/// <summary>
	/// French rows put a space before ':' and '%' and after the value. 'Moving CNF-Larp: {0}% ({1}
	/// of {2})' becomes 'Déplacement de CNF-Larp : {0} % ({1} sur {2})'. With {0} as 40, {1} as 2
	/// and {2} as 5, that fills to '... : 40 % (2 sur 5)'. The same applies to progress rows, where
	/// '{n0}%' becomes '{n0} %', and 'MB' becomes 'Mo'. Guillemets « » replace the English double
	/// quotes in the key-bindings row. Four Spanish-style identical translations occur here as
	/// well, for the 'Choose a ... to download:' rows.
	/// </summary>
	internal const string FrData = """
		# Navigation and captions
		Home ||| Accueil
		Launch ||| Lancer
		Saves ||| Sauvegardes
		Mods ||| Mods
		Release Notes ||| Notes de version
		Port Status ||| État des portages
		Settings ||| Paramètres
		Language ||| Langue
		Install ||| Installer
		Install / Update ||| Installer / Mettre à jour
		⚙  Build ||| ⚙  Compiler
		Build ||| Compiler
		Update Source ||| Mettre à jour la source
		Update ||| Mettre à jour
		Install last ||| Installer la dernière
		Install old ||| Installer une ancienne
		Check ||| Vérifier
		Check for updates ||| Rechercher des mises à jour
		Play ||| Jouer
		Stop ||| Arrêter
		Send ||| Envoyer
		Open ||| Ouvrir
		Refresh ||| Actualiser
		Clear ||| Vider
		Delete ||| Supprimer
		Save ||| Enregistrer
		Browse... ||| Parcourir...
		Reset ||| Réinitialiser
		Releases ||| Versions
		Change Settings ||| Modifier les paramètres
		Game Folder ||| Dossier du jeu
		Game Exe ||| Exe du jeu
		Custom Runners ||| Runners personnalisés
		Runners ||| Runners
		Storage ||| Stockage
		Close ||| Fermer
		Cancel ||| Annuler
		OK ||| OK
		Error ||| Erreur
		Open folder ||| Ouvrir le dossier
		Update Now ||| Mettre à jour maintenant
		Open Release ||| Ouvrir la version
		■  Stop Game ||| ■  Arrêter le jeu
		▶  Launch Game ||| ▶  Lancer le jeu
		Auto Update: ON ||| Mise à jour auto : ON
		Auto Update: OFF ||| Mise à jour auto : OFF
		Discord RPC: ON ||| Discord RPC : ON
		Discord RPC: OFF ||| Discord RPC : OFF
		Show Pre-launch Tips: ON ||| Conseils avant lancement : ON
		Show Pre-launch Tips: OFF ||| Conseils avant lancement : OFF
		Review Before Build: ON ||| Vérifier avant de compiler : ON
		Review Before Build: OFF ||| Vérifier avant de compiler : OFF
		(installed) ||| (installée)
		(experimental) ||| (expérimentale)
		{0}  (installed) ||| {0}  (installée)
		{0}  (experimental) ||| {0}  (expérimentale)
		{0}  (newest) ||| {0}  (la plus récente)
		# Key bindings window
		Key bindings ||| Raccourcis clavier
		Mouse and keyboard ||| Souris et clavier
		Sensitivity ||| Sensibilité
		Move up ||| Aller en haut
		Move down ||| Aller en bas
		Move left ||| Aller à gauche
		Move right ||| Aller à droite
		Right trigger (RT) ||| Gâchette droite (RT)
		Left trigger (LT) ||| Gâchette gauche (LT)
		Left bumper (LB) ||| Bouton gauche (LB)
		Right bumper (RB) ||| Bouton droit (RB)
		Left stick click (LS) ||| Clic stick gauche (LS)
		Right stick click (RS) ||| Clic stick droit (RS)
		Menu ||| Menu
		View ||| Affichage
		D-pad up ||| Croix haut
		D-pad down ||| Croix bas
		D-pad left ||| Croix gauche
		D-pad right ||| Croix droite
		Turn on "Mouse and keyboard" and save. In the game, press F1 > Key bindings (mouse and keyboard) to change the keys. They are saved in bindings.ini in {0}. ||| Activez « Souris et clavier » et enregistrez. En jeu, appuyez sur F1 > Raccourcis clavier (souris et clavier) pour changer les touches. Elles sont enregistrées dans bindings.ini dans {0}.
		# Combo items
		Off ||| Désactivé
		On ||| Activé
		Auto ||| Automatique
		Default ||| Par défaut
		Full ||| Complète
		Half ||| Moitié
		No cap ||| Sans limite
		On + Boost ||| Activé + Boost
		Preset {0} ||| Préréglage {0}
		Quality ||| Qualité
		Balanced ||| Équilibré
		Performance ||| Performance
		Ultra Performance ||| Ultra performance
		Normal ||| Normale
		Above normal ||| Supérieure à la normale
		High ||| Haute
		1080p class: Series S (lightest) ||| Classe 1080p : Series S (la plus légère)
		1440p: Series X (tested) ||| 1440p : Series X (testé)
		4K: Series X profile ||| 4K : profil Series X
		Fullscreen (borderless) ||| Plein écran (sans bordure)
		Borderless window ||| Fenêtre sans bordure
		Window with a title bar ||| Fenêtre avec barre de titre
		30 fps (the title's own) ||| 30 fps (ceux du jeu)
		60 fps (experimental) ||| 60 fps (expérimental)
		Detail on demand ||| Détails à la demande
		All detail loaded ||| Tous les détails chargés
		Profile {n0} ||| Profil {n0}
		# File and folder pickers
		Select the game folder ||| Sélectionnez le dossier du jeu
		Select the game exe (Game.exe) ||| Sélectionnez l'exe du jeu (Game.exe)
		Game executable (*.exe) ||| Exécutable du jeu (*.exe)
		All files ||| Tous les fichiers
		Choose the folder with your game files and exe ||| Choisissez le dossier contenant les fichiers du jeu et l'exe
		Choose the {0} you added yourself ||| Choisissez le {0} que vous avez ajouté
		Game exe (game_scarlett_master.exe) ||| Exe du jeu (game_scarlett_master.exe)
		Streamline folder (bin\x64) ||| Dossier Streamline (bin\x64)
		# Dialogs
		Before you launch ||| Avant de lancer
		Don't show this again ||| Ne plus afficher
		Before the game starts: ||| Avant le démarrage du jeu :
		• The Pipeline option no longer exists. The game already collects its cache while you play. By the second or third time you play, the pipelines are built. ||| • L'option Pipeline n'existe plus. Le jeu constitue déjà son cache pendant que vous jouez. Dès la deuxième ou troisième partie, les pipelines sont prêts.
		• The Xbox Series S / X option does not work with some runners. If you get a black screen or a crash, try the other Xbox Series version. ||| • L'option Xbox Series S / X ne fonctionne pas avec certains runners. En cas d'écran noir ou de plantage, essayez l'autre version Xbox Series.
		• Using each runner's recommended settings is advised. You can see the recommended settings and what they do in Settings. ||| • Il est conseillé d'utiliser les paramètres recommandés de chaque runner. Vous pouvez les voir, avec leur effet, dans Paramètres.
		Install an older version ||| Installer une version plus ancienne
		Choose a release of {0} to download: ||| Choisissez une version de {0} à télécharger :
		Choose a {0} release to download: ||| Choisissez une version de {0} à télécharger :
		Choose a {0} version to download: ||| Choisissez une version de {0} à télécharger :
		No releases with a {0} were found. ||| Aucune version avec {0} trouvée.
		Rename runner ||| Renommer le runner
		Name for this Custom Runner: ||| Nom de ce runner personnalisé :
		Move CNF folder ||| Déplacer le dossier CNF
		Preparing the move... ||| Préparation du déplacement...
		Moving CNF-Larp: {0}% ({1} of {2}) ||| Déplacement de CNF-Larp : {0} % ({1} sur {2})
		Re-Save ||| Restaurer les sauvegardes
		Which runner's saves do you want to bring back? ||| Quelles sauvegardes de runner voulez-vous récupérer ?
		All ({0}) ||| Toutes ({0})
		# Status lines
		Working... ||| Traitement...
		Running... ||| En cours d'exécution...
		Stopped. ||| Arrêté.
		Checking... ||| Vérification...
		Checking for updates... ||| Recherche de mises à jour...
		Loading... ||| Chargement...
		Loading releases... ||| Chargement des versions...
		Unpacking... ||| Décompression...
		Updated ||| Mis à jour
		Updated: {0} ||| Mis à jour : {0}
		Failed to load: {0} ||| Échec du chargement : {0}
		Top 3 avg: {0}% · Reached: {1} ||| Moyenne top 3 : {0} % · Atteint : {1}
		Please select a runner ||| Veuillez choisir un runner
		Not installed ||| Non installé
		Downloaded, not built ||| Téléchargé, non compilé
		Git is unavailable ||| Git n'est pas disponible
		Up to date ||| À jour
		Up to date. ||| À jour.
		New update available ||| Nouvelle mise à jour disponible
		Source newer than build ||| Source plus récente que la compilation
		Could not check for updates ||| Impossible de rechercher des mises à jour
		unknown ||| inconnue
		Emulator version: - ||| Version de l'émulateur : -
		Emulator version: not installed ||| Version de l'émulateur : non installé
		Emulator version: {0} ||| Version de l'émulateur : {0}
		Source: {0} · not built yet ||| Source : {0} · pas encore compilée
		Source: {0} · built: {1} ||| Source : {0} · compilée : {1}
		Green: Runner is installed and up to date. ||| Vert : le runner est installé et à jour.
		Red: Runner repository was deleted or is no longer working. ||| Rouge : le dépôt du runner a été supprimé ou ne fonctionne plus.
		Yellow: New source upstream (Update Source), or downloaded but not built yet (Build). ||| Jaune : nouvelle source en amont (Mettre à jour la source), ou téléchargée mais pas encore compilée (Compiler).
		Yellow: Runner is installed, but an update is available. ||| Jaune : le runner est installé, mais une mise à jour est disponible.
		Black: Runner is not built yet. ||| Noir : le runner n'est pas encore compilé.
		Black: Runner is not installed yet. ||| Noir : le runner n'est pas encore installé.
		Not installed yet. Click Install. ||| Pas encore installé. Cliquez sur Installer.
		Installed (manual install). ||| Installé (installation manuelle).
		Installed: {0}. Update available: {1}. ||| Installé : {0}. Mise à jour disponible : {1}.
		Installed: {0} (up to date). ||| Installé : {0} (à jour).
		Installed: {0} (release {1}) ||| Installé : {0} (version {1})
		Installed: {0} ||| Installé : {0}
		Installed in {0} (release {1}) ||| Installé dans {0} (version {1})
		Installed in {0} ||| Installé dans {0}
		Not installed for any runner. ||| Installé pour aucun runner.
		Installed for: {0} ||| Installé pour : {0}
		Update available: {0} (current: {1}). ||| Mise à jour disponible : {0} (actuelle : {1}).
		Update available: {0} ||| Mise à jour disponible : {0}
		Latest version: {0} ||| Dernière version : {0}
		Latest release: {0}. Click Install to download it. ||| Dernière version publiée : {0}. Cliquez sur Installer pour la télécharger.
		Latest release: {0} (current: {1}). ||| Dernière version publiée : {0} (actuelle : {1}).
		Up to date (release {0}). ||| À jour (version {0}).
		Up to date ({0}). ||| À jour ({0}).
		You are up to date ({0}). ||| Vous êtes à jour ({0}).
		No releases published yet (current: {0}). ||| Aucune version publiée pour l'instant (actuelle : {0}).
		A new release is available ({0} -> {1}). Click Install to update. ||| Une nouvelle version est disponible ({0} -> {1}). Cliquez sur Installer pour mettre à jour.
		An update is available ({0} -> {1}). Click Install to update. ||| Une mise à jour est disponible ({0} -> {1}). Cliquez sur Installer pour mettre à jour.
		A new release is available ({0}). Press Update. ||| Une nouvelle version est disponible ({0}). Appuyez sur Mettre à jour.
		A new release is available. Press Update. ||| Une nouvelle version est disponible. Appuyez sur Mettre à jour.
		{0} is not downloaded yet. Press Update. ||| {0} n'est pas encore téléchargé. Appuyez sur Mettre à jour.
		Not installed yet. Press Update to download it, then Build. ||| Pas encore installé. Appuyez sur Mettre à jour pour le télécharger, puis sur Compiler.
		This Custom Runner has no GitHub URL yet. Use the gear > Change Settings. ||| Ce runner personnalisé n'a pas encore d'URL GitHub. Utilisez l'engrenage > Modifier les paramètres.
		Could not read the latest release. ||| Impossible de lire la dernière version.
		Could not check (offline?). ||| Vérification impossible (hors ligne ?).
		Could not check (offline or git missing). ||| Vérification impossible (hors ligne ou git manquant).
		Could not check: {0} ||| Vérification impossible : {0}
		Could not check for updates: {0} ||| Impossible de rechercher des mises à jour : {0}
		Downloading darner.exe... ||| Téléchargement de darner.exe...
		Downloading darner.exe... {n0}% ||| Téléchargement de darner.exe... {n0} %
		Downloading darner.exe... {n0} MB ||| Téléchargement de darner.exe... {n0} Mo
		Downloading victory.exe... ||| Téléchargement de victory.exe...
		Downloading FoxHound... ||| Téléchargement de FoxHound...
		Downloading larp.zip... ||| Téléchargement de larp.zip...
		Install failed: {0} ||| Échec de l'installation : {0}
		ERROR: {0} ||| ERREUR : {0}
		victory.exe exited with code {0}. ||| victory.exe s'est terminé avec le code {0}.
		Could not load the {0} releases: {1} ||| Impossible de charger les versions de {0} : {1}
		Could not read the {0} release page: {1} ||| Impossible de lire la page des versions de {0} : {1}
		Please continue from the log below. ||| Veuillez continuer dans le journal ci-dessous.
		Input: {0} ||| Entrée : {0}
		Output: {0} ||| Sortie : {0}
		Loaded from {0} ||| Chargé depuis {0}
		# Launcher update
		Downloading update... ||| Téléchargement de la mise à jour...
		Downloading update... {n0}% ||| Téléchargement de la mise à jour... {n0} %
		Checking the download... ||| Vérification du téléchargement...
		Extracting update... ||| Extraction de la mise à jour...
		Installing update... ||| Installation de la mise à jour...
		Restarting launcher... ||| Redémarrage du launcher...
		Update {0} found, but its download is not ready yet. ||| Mise à jour {0} trouvée, mais son téléchargement n'est pas encore prêt.
		Updating to {0}... the launcher restarts by itself. ||| Mise à jour vers {0}... le launcher redémarre tout seul.
		Updating to {0}: {1} ||| Mise à jour vers {0} : {1}
		Update failed: {0} ||| Échec de la mise à jour : {0}
		Auto Update failed: {0} ||| Échec de la mise à jour auto : {0}
		# Save and settings
		Saved. Applies at the next start of darner.exe. ||| Enregistré. S'applique au prochain démarrage de darner.exe.
		Saved. FoxHound uses them the next time it starts. ||| Enregistré. FoxHound les utilisera à son prochain démarrage.
		Run Foxhound.exe once first: the settings file is created then. ||| Lancez d'abord Foxhound.exe une fois : le fichier de paramètres sera alors créé.
		Could not save: {0} ||| Impossible d'enregistrer : {0}
		Changes are written to {0} at once. Some take effect at the next start. ||| Les modifications sont écrites dans {0} immédiatement. Certaines prennent effet au prochain démarrage.
		{0} = {1} written to settings.ini. ||| {0} = {1} écrit dans settings.ini.
		Not written: {0} ||| Non écrit : {0}
		Not found yet. Start CNF once so its data\TITLE_ID\saves folder is created, then press Refresh. ||| Pas encore trouvé. Lancez CNF une fois pour créer son dossier data\TITLE_ID\saves, puis appuyez sur Actualiser.
		No save folder yet. Install the Darner runner and run the game once; the folder is created automatically. ||| Pas encore de dossier de sauvegarde. Installez le runner Darner et lancez le jeu une fois ; le dossier est créé automatiquement.
		No save folder yet. Run a Victory-based runner once; the folder is created automatically. ||| Pas encore de dossier de sauvegarde. Lancez une fois un runner basé sur Victory ; le dossier est créé automatiquement.
		There is no saves.old backup to bring back yet. A backup is made the first time you press Install. ||| Aucune copie saves.old à récupérer pour l'instant. Une copie est faite la première fois que vous appuyez sur Installer.
		Re-Save brings back the saves from before Install for: {0}. The current saves folder is deleted. Continue? ||| La restauration récupère les sauvegardes d'avant l'installation pour : {0}. Le dossier de sauvegarde actuel est supprimé. Continuer ?
		Re-Saved: {0}. ||| Sauvegardes restaurées : {0}.
		Re-Save failed: {0} ||| Échec de la restauration : {0}
		Saved. No launch options. It starts normally. ||| Enregistré. Aucune option de lancement. Démarrage normal.
		Saved. {n0} variable(s), arguments: {1} ||| Enregistré. {n0} variable(s), arguments : {1}
		Saved. {n0} variable(s) ||| Enregistré. {n0} variable(s)
		{0} {n1} row(s) skipped. {2} ||| {0} {n1} ligne(s) ignorée(s). {2}
		{0} Skipped {n1} line(s). {2} ||| {0} {n1} ligne(s) ignorée(s). {2}
		Row {n0}: {1} ||| Ligne {n0} : {1}
		Add a name. ||| Ajoutez un nom.
		A name cannot contain =. ||| Un nom ne peut pas contenir =.
		This name is already in a row above. ||| Ce nom figure déjà dans une ligne au-dessus.
		Not saved: {0} ||| Non enregistré : {0}
		Nothing to paste: copy lines like NAME=value first. ||| Rien à coller : copiez d'abord des lignes comme NAME=value.
		Nothing to copy yet. ||| Rien à copier pour l'instant.
		Copied {n0} variable(s) to the clipboard. ||| {n0} variable(s) copiée(s) dans le presse-papiers.
		Could not copy: {0} ||| Impossible de copier : {0}
		Remove all variables ||| Supprimer toutes les variables
		Remove all {n0} environment variable(s) for {1}? ||| Supprimer les {n0} variable(s) d'environnement de {1} ?
		No runners are installed yet. Install one on the Launch page first. ||| Aucun runner installé pour l'instant. Installez-en un d'abord sur la page Lancer.
		No GitHub URL set yet. Set it in Custom Runners above. ||| Aucune URL GitHub définie. Définissez-la ci-dessus dans Runners personnalisés.
		No GitHub URL is set for this runner yet. ||| Aucune URL GitHub n'est définie pour ce runner.
		# Message boxes
		Stop the game before deleting {0}. ||| Arrêtez le jeu avant de supprimer {0}.
		There is no {0} to delete yet. Install the runner first. ||| Il n'y a pas encore de {0} à supprimer. Installez d'abord le runner.
		There is nothing to delete yet. Install the runner first. ||| Il n'y a encore rien à supprimer. Installez d'abord le runner.
		Wait until {0} has finished. ||| Attendez que {0} ait terminé.
		The file must be {0}. ||| Le fichier doit être {0}.
		Could not delete {0}: {1} ||| Impossible de supprimer {0} : {1}
		Install darner.exe first (Install last or Install old). ||| Installez d'abord darner.exe (Installer la dernière ou Installer une ancienne).
		Set the Game Folder in Settings first. victory.exe is downloaded into it. ||| Définissez d'abord le dossier du jeu dans Paramètres. victory.exe y est téléchargé.
		{0} is not in the CNF folder. Install CNF again. ||| {0} n'est pas dans le dossier CNF. Réinstallez CNF.
		Could not start {0}: {1} ||| Impossible de démarrer {0} : {1}
		Could not open the file: {0} ||| Impossible d'ouvrir le fichier : {0}
		Could not open the folder: {0} ||| Impossible d'ouvrir le dossier : {0}
		Could not open browser: {0} ||| Impossible d'ouvrir le navigateur : {0}
		Failed to delete {0}: {1} ||| Échec de la suppression de {0} : {1}
		Delete {0}? Its whole folder is removed, including everything saved in it. ||| Supprimer {0} ? Tout son dossier est supprimé, y compris tout ce qui y est enregistré.
		Delete everything in the mods folder of {0}? ||| Supprimer tout le contenu du dossier des mods de {0} ?
		Some files could not be deleted: ||| Certains fichiers n'ont pas pu être supprimés :
		Could not move CNF-Larp: {0} ||| Impossible de déplacer CNF-Larp : {0}
		CNF-Larp was moved to: {0} ||| CNF-Larp a été déplacé vers : {0}
		# Layout captions
		Update available ||| Mise à jour disponible
		Minimize ||| Réduire
		Maximize ||| Agrandir
		Status colors ||| Couleurs d'état
		GPU: AMD ||| GPU : AMD
		GPU: NVIDIA ||| GPU : NVIDIA
		Console: Series S ||| Console : Series S
		Console: Series X ||| Console : Series X
		Game Folder and Game Exe are not selected. Please select them in Settings. ||| Le dossier du jeu et l'exe du jeu ne sont pas sélectionnés. Sélectionnez-les dans Paramètres.
		Set up a runner to play it from here. ||| Configurez un runner pour jouer depuis ici.
		One-Click Play ||| Jouer en un clic
		New Setup ||| Nouvelle configuration
		Delete Setup ||| Supprimer la configuration
		▶  Play ||| ▶  Jouer
		Play Series S ||| Jouer en Series S
		Play Series X ||| Jouer en Series X
		Nothing is set up yet. Click Setup to choose what this button plays. ||| Rien n'est encore configuré. Cliquez sur Configurer pour choisir ce que lance ce bouton.
		Setup ||| Configurer
		☕  Support the Launcher ||| ☕  Soutenir le launcher
		Change folder ||| Changer de dossier
		Check a manually added darner.exe ||| Vérifier un darner.exe ajouté manuellement
		Delete darner.exe ||| Supprimer darner.exe
		Delete everything ||| Tout supprimer
		Frame generation type ||| Type de génération d'images
		Frame generation ||| Génération d'images
		Console ||| Console
		Input (Series X) ||| Entrée (Series X)
		Render size (Series S) ||| Taille de rendu (Series S)
		Output (Series X) ||| Sortie (Series X)
		Aspect ratio ||| Format d'image
		Output (Series S) ||| Sortie (Series S)
		DLSS mode ||| Mode DLSS
		DLSS model ||| Modèle DLSS
		Texture quality ||| Qualité des textures
		FPS limit ||| Limite de FPS
		MFG unlocker (a mod) ||| Déverrouillage MFG (un mod)
		Stats panel ||| Panneau de statistiques
		Fullscreen ||| Plein écran
		Other Settings ||| Autres paramètres
		Frame-rate line ||| Ligne de fréquence d'images
		Capture the mouse ||| Capturer la souris
		Save Settings ||| Enregistrer les paramètres
		darner-settings.txt does not exist yet. Start Darner once: the game creates it. ||| darner-settings.txt n'existe pas encore. Lancez Darner une fois : le jeu le crée.
		Get DLSS ||| Obtenir DLSS
		Get FSR ||| Obtenir FSR
		Open darner-settings.txt ||| Ouvrir darner-settings.txt
		Darner Settings ||| Paramètres de Darner
		Preload Shaders ||| Précharger les shaders
		Report ||| Rapport
		Leader ||| En tête
		Check a manually added victory.exe ||| Vérifier un victory.exe ajouté manuellement
		Delete victory.exe ||| Supprimer victory.exe
		Original CNF ||| CNF d'origine
		larp.zip from the CNF release page. ||| larp.zip depuis la page des versions de CNF.
		Larpcity (Community) ||| Larpcity (communauté)
		The nvidia-FULL or amd-FULL community build. ||| La compilation communautaire nvidia-FULL ou amd-FULL.
		The zip release of the AMD build. ||| La version zip de la compilation AMD.
		Choose the CNF folder ||| Choisir le dossier CNF
		Move the CNF folder ||| Déplacer le dossier de CNF
		Use the default folder ||| Utiliser le dossier par défaut
		The original CNF keeps its folder name: CNF-Larp. ||| Le CNF d'origine garde son nom de dossier : CNF-Larp.
		Picture Settings ||| Paramètres d'image
		Other Settings (untested) ||| Autres paramètres (non testés)
		Choose a CNF build. ||| Choisissez une compilation de CNF.
		Open FoxHound ||| Ouvrir FoxHound
		FoxHound Settings ||| Paramètres de FoxHound
		Resolution ||| Résolution
		Display ||| Mode d'affichage
		Textures ||| Textures
		Priority ||| Priorité
		Profile ||| Profil
		Ambient light ||| Lumière ambiante
		Water ||| Eau
		Log level ||| Niveau de journalisation
		Auto-Save ||| Sauvegarde auto
		Install backs up your saves to saves.old first. Re-Save brings back the saves from before Install. ||| Installer copie d'abord vos sauvegardes dans saves.old. Restaurer les sauvegardes ramène celles d'avant l'installation.
		VIctory Based Runners ||| Runners basés sur VIctory
		Custom Runner 1: GitHub URL ||| Runner personnalisé 1 : URL GitHub
		Custom Runner 2: GitHub URL ||| Runner personnalisé 2 : URL GitHub
		Custom Runner 3: GitHub URL ||| Runner personnalisé 3 : URL GitHub
		Name ||| Nom
		Value ||| Valeur
		Launcher ||| Launcher
		Game Setup ||| Configuration du jeu
		Launch Options ||| Options de lancement
		Runner ||| Runner
		Extra arguments ||| Arguments supplémentaires
		Environment variables ||| Variables d'environnement
		No environment variables yet. ||| Pas encore de variables d'environnement.
		+ Add Variable ||| + Ajouter une variable
		Paste ||| Coller
		Copy ||| Copier
		Remove All ||| Tout retirer
		Cool Start ||| Démarrage à froid
		Runners folder ||| Dossier des runners
		Cache folder ||| Dossier du cache
		Caches ||| Caches
		Pipeline cache ||| Cache des pipelines
		Darner cache ||| Cache de Darner
		Original CNF cache ||| Cache du CNF d'origine
		Larpcity (Community) cache ||| Cache de Larpcity (communauté)
		Larp-AMD cache ||| Cache de Larp-AMD
		Options ||| Options
		Use Recommended Settings ||| Utiliser les paramètres recommandés
		Rename ||| Renommer
		Remove ||| Retirer
		""";
	/// <summary>
	/// Turkish word order moves placeholders, so a row's numbers need not appear in ascending
	/// order. 'Remove all {n0} environment variable(s) for {1}?' becomes '{1} için {n0} ortam
	/// değişkeninin tümü kaldırılsın mı?'. With {n0} as 4 and {1} as a runner name R, that reads 'R
	/// için 4 ortam değişkeninin tümü kaldırılsın mı?'. The percent sign comes before the number:
	/// '{n0}%' becomes '%{n0}' and '{0}%' becomes '%{0}'. Suffixes attach with an apostrophe, as in
	/// "Runner'lar" and "Kur'a". Capital dotted 'İ' appears in words such as 'İptal'.
	/// </summary>
	internal const string TrData = """
		# Navigation and captions
		Home ||| Ana Sayfa
		Launch ||| Başlat
		Saves ||| Kayıtlar
		Mods ||| Modlar
		Release Notes ||| Sürüm Notları
		Port Status ||| Port Durumu
		Settings ||| Ayarlar
		Language ||| Dil
		Install ||| Kur
		Install / Update ||| Kur / Güncelle
		⚙  Build ||| ⚙  Derle
		Build ||| Derle
		Update Source ||| Kaynağı Güncelle
		Update ||| Güncelle
		Install last ||| Son sürümü kur
		Install old ||| Eski sürümü kur
		Check ||| Denetle
		Check for updates ||| Güncellemeleri denetle
		Play ||| Oyna
		Stop ||| Durdur
		Send ||| Gönder
		Open ||| Aç
		Refresh ||| Yenile
		Clear ||| Temizle
		Delete ||| Sil
		Save ||| Kaydet
		Browse... ||| Gözat...
		Reset ||| Sıfırla
		Releases ||| Sürümler
		Change Settings ||| Ayarları Değiştir
		Game Folder ||| Oyun Klasörü
		Game Exe ||| Oyun Exe'si
		Custom Runners ||| Özel Runner'lar
		Runners ||| Runner'lar
		Storage ||| Depolama
		Close ||| Kapat
		Cancel ||| İptal
		OK ||| Tamam
		Error ||| Hata
		Open folder ||| Klasörü aç
		Update Now ||| Şimdi Güncelle
		Open Release ||| Sürümü Aç
		■  Stop Game ||| ■  Oyunu Durdur
		▶  Launch Game ||| ▶  Oyunu Başlat
		Auto Update: ON ||| Otomatik Güncelleme: AÇIK
		Auto Update: OFF ||| Otomatik Güncelleme: KAPALI
		Discord RPC: ON ||| Discord RPC: AÇIK
		Discord RPC: OFF ||| Discord RPC: KAPALI
		Show Pre-launch Tips: ON ||| Başlatma Öncesi İpuçları: AÇIK
		Show Pre-launch Tips: OFF ||| Başlatma Öncesi İpuçları: KAPALI
		Review Before Build: ON ||| Derlemeden Önce İncele: AÇIK
		Review Before Build: OFF ||| Derlemeden Önce İncele: KAPALI
		(installed) ||| (kurulu)
		(experimental) ||| (deneysel)
		{0}  (installed) ||| {0}  (kurulu)
		{0}  (experimental) ||| {0}  (deneysel)
		{0}  (newest) ||| {0}  (en yeni)
		# Key bindings window
		Key bindings ||| Tuş atamaları
		Mouse and keyboard ||| Fare ve klavye
		Sensitivity ||| Hassasiyet
		Move up ||| Yukarı git
		Move down ||| Aşağı git
		Move left ||| Sola git
		Move right ||| Sağa git
		Right trigger (RT) ||| Sağ tetik (RT)
		Left trigger (LT) ||| Sol tetik (LT)
		Left bumper (LB) ||| Sol omuz tuşu (LB)
		Right bumper (RB) ||| Sağ omuz tuşu (RB)
		Left stick click (LS) ||| Sol çubuk tıklaması (LS)
		Right stick click (RS) ||| Sağ çubuk tıklaması (RS)
		Menu ||| Menü
		View ||| Görünüm
		D-pad up ||| Yön tuşu yukarı
		D-pad down ||| Yön tuşu aşağı
		D-pad left ||| Yön tuşu sol
		D-pad right ||| Yön tuşu sağ
		Turn on "Mouse and keyboard" and save. In the game, press F1 > Key bindings (mouse and keyboard) to change the keys. They are saved in bindings.ini in {0}. ||| "Fare ve klavye"yi açın ve kaydedin. Oyunda tuşları değiştirmek için F1 > Tuş atamaları (fare ve klavye) yolunu izleyin. Tuşlar {0} içindeki bindings.ini dosyasına kaydedilir.
		# Combo items
		Off ||| Kapalı
		On ||| Açık
		Auto ||| Otomatik
		Default ||| Varsayılan
		Full ||| Tam
		Half ||| Yarım
		No cap ||| Sınırsız
		On + Boost ||| Açık + Boost
		Preset {0} ||| Ön ayar {0}
		Quality ||| Kalite
		Balanced ||| Dengeli
		Performance ||| Performans
		Ultra Performance ||| Ultra Performans
		Normal ||| Normal
		Above normal ||| Normalin üstünde
		High ||| Yüksek
		1080p class: Series S (lightest) ||| 1080p sınıfı: Series S (en hafif)
		1440p: Series X (tested) ||| 1440p: Series X (test edildi)
		4K: Series X profile ||| 4K: Series X profili
		Fullscreen (borderless) ||| Tam ekran (kenarlıksız)
		Borderless window ||| Kenarlıksız pencere
		Window with a title bar ||| Başlık çubuklu pencere
		30 fps (the title's own) ||| 30 fps (oyunun kendi değeri)
		60 fps (experimental) ||| 60 fps (deneysel)
		Detail on demand ||| İsteğe bağlı ayrıntı
		All detail loaded ||| Tüm ayrıntılar yüklü
		Profile {n0} ||| Profil {n0}
		# File and folder pickers
		Select the game folder ||| Oyun klasörünü seçin
		Select the game exe (Game.exe) ||| Oyunun exe dosyasını seçin (Game.exe)
		Game executable (*.exe) ||| Oyun çalıştırılabilir dosyası (*.exe)
		All files ||| Tüm dosyalar
		Choose the folder with your game files and exe ||| Oyun dosyalarınızın ve exe'nin bulunduğu klasörü seçin
		Choose the {0} you added yourself ||| Kendi eklediğiniz {0} dosyasını seçin
		Game exe (game_scarlett_master.exe) ||| Oyun exe'si (game_scarlett_master.exe)
		Streamline folder (bin\x64) ||| Streamline klasörü (bin\x64)
		# Dialogs
		Before you launch ||| Başlatmadan önce
		Don't show this again ||| Bunu bir daha gösterme
		Before the game starts: ||| Oyun başlamadan önce:
		• The Pipeline option no longer exists. The game already collects its cache while you play. By the second or third time you play, the pipelines are built. ||| • Pipeline seçeneği artık yok. Oyun önbelleğini siz oynarken zaten topluyor. İkinci ya da üçüncü oynayışınızda pipeline'lar hazır olur.
		• The Xbox Series S / X option does not work with some runners. If you get a black screen or a crash, try the other Xbox Series version. ||| • Xbox Series S / X seçeneği bazı runner'larla çalışmaz. Siyah ekran ya da çökme olursa diğer Xbox Series sürümünü deneyin.
		• Using each runner's recommended settings is advised. You can see the recommended settings and what they do in Settings. ||| • Her runner'ın önerilen ayarlarını kullanmanız tavsiye edilir. Önerilen ayarları ve ne işe yaradıklarını Ayarlar'da görebilirsiniz.
		Install an older version ||| Daha eski bir sürüm kur
		Choose a release of {0} to download: ||| İndirmek için bir {0} sürümü seçin:
		Choose a {0} release to download: ||| İndirmek için bir {0} sürümü seçin:
		Choose a {0} version to download: ||| İndirmek için bir {0} sürümü seçin:
		No releases with a {0} were found. ||| {0} içeren sürüm bulunamadı.
		Rename runner ||| Runner'ı yeniden adlandır
		Name for this Custom Runner: ||| Bu Özel Runner'ın adı:
		Move CNF folder ||| CNF klasörünü taşı
		Preparing the move... ||| Taşıma hazırlanıyor...
		Moving CNF-Larp: {0}% ({1} of {2}) ||| CNF-Larp taşınıyor: %{0} ({1} / {2})
		Re-Save ||| Kayıtları Geri Yükle
		Which runner's saves do you want to bring back? ||| Hangi runner'ın kayıtlarını geri getirmek istiyorsunuz?
		All ({0}) ||| Tümü ({0})
		# Status lines
		Working... ||| Çalışıyor...
		Running... ||| Yürütülüyor...
		Stopped. ||| Durduruldu.
		Checking... ||| Denetleniyor...
		Checking for updates... ||| Güncellemeler denetleniyor...
		Loading... ||| Yükleniyor...
		Loading releases... ||| Sürümler yükleniyor...
		Unpacking... ||| Açılıyor...
		Updated ||| Güncellendi
		Updated: {0} ||| Güncellendi: {0}
		Failed to load: {0} ||| Yüklenemedi: {0}
		Top 3 avg: {0}% · Reached: {1} ||| İlk 3 ort.: %{0} · Ulaşılan: {1}
		Please select a runner ||| Lütfen bir runner seçin
		Not installed ||| Kurulu değil
		Downloaded, not built ||| İndirildi, derlenmedi
		Git is unavailable ||| Git kullanılamıyor
		Up to date ||| Güncel
		Up to date. ||| Güncel.
		New update available ||| Yeni güncelleme var
		Source newer than build ||| Kaynak, derlemeden daha yeni
		Could not check for updates ||| Güncellemeler denetlenemedi
		unknown ||| bilinmiyor
		Emulator version: - ||| Emülatör sürümü: -
		Emulator version: not installed ||| Emülatör sürümü: kurulu değil
		Emulator version: {0} ||| Emülatör sürümü: {0}
		Source: {0} · not built yet ||| Kaynak: {0} · henüz derlenmedi
		Source: {0} · built: {1} ||| Kaynak: {0} · derleme: {1}
		Green: Runner is installed and up to date. ||| Yeşil: Runner kurulu ve güncel.
		Red: Runner repository was deleted or is no longer working. ||| Kırmızı: Runner deposu silinmiş ya da artık çalışmıyor.
		Yellow: New source upstream (Update Source), or downloaded but not built yet (Build). ||| Sarı: Yeni kaynak var (Kaynağı Güncelle) ya da indirildi ama henüz derlenmedi (Derle).
		Yellow: Runner is installed, but an update is available. ||| Sarı: Runner kurulu ama bir güncelleme var.
		Black: Runner is not built yet. ||| Siyah: Runner henüz derlenmedi.
		Black: Runner is not installed yet. ||| Siyah: Runner henüz kurulmadı.
		Not installed yet. Click Install. ||| Henüz kurulu değil. Kur'a tıklayın.
		Installed (manual install). ||| Kurulu (elle kurulum).
		Installed: {0}. Update available: {1}. ||| Kurulu: {0}. Güncelleme var: {1}.
		Installed: {0} (up to date). ||| Kurulu: {0} (güncel).
		Installed: {0} (release {1}) ||| Kurulu: {0} (sürüm {1})
		Installed: {0} ||| Kurulu: {0}
		Installed in {0} (release {1}) ||| {0} konumuna kurulu (sürüm {1})
		Installed in {0} ||| {0} konumuna kurulu
		Not installed for any runner. ||| Hiçbir runner için kurulu değil.
		Installed for: {0} ||| Kurulu olduğu runner'lar: {0}
		Update available: {0} (current: {1}). ||| Güncelleme var: {0} (mevcut: {1}).
		Update available: {0} ||| Güncelleme var: {0}
		Latest version: {0} ||| Son sürüm: {0}
		Latest release: {0}. Click Install to download it. ||| Son sürüm: {0}. İndirmek için Kur'a tıklayın.
		Latest release: {0} (current: {1}). ||| Son sürüm: {0} (mevcut: {1}).
		Up to date (release {0}). ||| Güncel (sürüm {0}).
		Up to date ({0}). ||| Güncel ({0}).
		You are up to date ({0}). ||| Güncelsiniz ({0}).
		No releases published yet (current: {0}). ||| Henüz yayımlanmış sürüm yok (mevcut: {0}).
		A new release is available ({0} -> {1}). Click Install to update. ||| Yeni bir sürüm var ({0} -> {1}). Güncellemek için Kur'a tıklayın.
		An update is available ({0} -> {1}). Click Install to update. ||| Bir güncelleme var ({0} -> {1}). Güncellemek için Kur'a tıklayın.
		A new release is available ({0}). Press Update. ||| Yeni bir sürüm var ({0}). Güncelle'ye basın.
		A new release is available. Press Update. ||| Yeni bir sürüm var. Güncelle'ye basın.
		{0} is not downloaded yet. Press Update. ||| {0} henüz indirilmedi. Güncelle'ye basın.
		Not installed yet. Press Update to download it, then Build. ||| Henüz kurulu değil. İndirmek için Güncelle'ye, ardından Derle'ye basın.
		This Custom Runner has no GitHub URL yet. Use the gear > Change Settings. ||| Bu Özel Runner'ın henüz GitHub URL'si yok. Dişli > Ayarları Değiştir'i kullanın.
		Could not read the latest release. ||| Son sürüm okunamadı.
		Could not check (offline?). ||| Denetlenemedi (çevrimdışı mı?).
		Could not check (offline or git missing). ||| Denetlenemedi (çevrimdışı ya da git eksik).
		Could not check: {0} ||| Denetlenemedi: {0}
		Could not check for updates: {0} ||| Güncellemeler denetlenemedi: {0}
		Downloading darner.exe... ||| darner.exe indiriliyor...
		Downloading darner.exe... {n0}% ||| darner.exe indiriliyor... %{n0}
		Downloading darner.exe... {n0} MB ||| darner.exe indiriliyor... {n0} MB
		Downloading victory.exe... ||| victory.exe indiriliyor...
		Downloading FoxHound... ||| FoxHound indiriliyor...
		Downloading larp.zip... ||| larp.zip indiriliyor...
		Install failed: {0} ||| Kurulum başarısız: {0}
		ERROR: {0} ||| HATA: {0}
		victory.exe exited with code {0}. ||| victory.exe {0} koduyla kapandı.
		Could not load the {0} releases: {1} ||| {0} sürümleri yüklenemedi: {1}
		Could not read the {0} release page: {1} ||| {0} sürüm sayfası okunamadı: {1}
		Please continue from the log below. ||| Lütfen aşağıdaki günlükten devam edin.
		Input: {0} ||| Giriş: {0}
		Output: {0} ||| Çıkış: {0}
		Loaded from {0} ||| Yüklendiği yer: {0}
		# Launcher update
		Downloading update... ||| Güncelleme indiriliyor...
		Downloading update... {n0}% ||| Güncelleme indiriliyor... %{n0}
		Checking the download... ||| İndirme denetleniyor...
		Extracting update... ||| Güncelleme açılıyor...
		Installing update... ||| Güncelleme kuruluyor...
		Restarting launcher... ||| Başlatıcı yeniden başlatılıyor...
		Update {0} found, but its download is not ready yet. ||| {0} güncellemesi bulundu ama indirmesi henüz hazır değil.
		Updating to {0}... the launcher restarts by itself. ||| {0} sürümüne güncelleniyor... başlatıcı kendiliğinden yeniden başlar.
		Updating to {0}: {1} ||| {0} sürümüne güncelleniyor: {1}
		Update failed: {0} ||| Güncelleme başarısız: {0}
		Auto Update failed: {0} ||| Otomatik güncelleme başarısız: {0}
		# Save and settings
		Saved. Applies at the next start of darner.exe. ||| Kaydedildi. darner.exe bir sonraki başlatılışında uygulanır.
		Saved. FoxHound uses them the next time it starts. ||| Kaydedildi. FoxHound bunları bir sonraki başlatılışında kullanır.
		Run Foxhound.exe once first: the settings file is created then. ||| Önce Foxhound.exe'yi bir kez çalıştırın: ayar dosyası o zaman oluşturulur.
		Could not save: {0} ||| Kaydedilemedi: {0}
		Changes are written to {0} at once. Some take effect at the next start. ||| Değişiklikler hemen {0} dosyasına yazılır. Bazıları bir sonraki başlatmada etkili olur.
		{0} = {1} written to settings.ini. ||| {0} = {1} settings.ini dosyasına yazıldı.
		Not written: {0} ||| Yazılmadı: {0}
		Not found yet. Start CNF once so its data\TITLE_ID\saves folder is created, then press Refresh. ||| Henüz bulunamadı. data\TITLE_ID\saves klasörünün oluşması için CNF'yi bir kez başlatın, sonra Yenile'ye basın.
		No save folder yet. Install the Darner runner and run the game once; the folder is created automatically. ||| Henüz kayıt klasörü yok. Darner runner'ını kurup oyunu bir kez çalıştırın; klasör kendiliğinden oluşur.
		No save folder yet. Run a Victory-based runner once; the folder is created automatically. ||| Henüz kayıt klasörü yok. Victory tabanlı bir runner'ı bir kez çalıştırın; klasör kendiliğinden oluşur.
		There is no saves.old backup to bring back yet. A backup is made the first time you press Install. ||| Geri getirilecek saves.old yedeği henüz yok. Yedek, Kur'a ilk bastığınızda alınır.
		Re-Save brings back the saves from before Install for: {0}. The current saves folder is deleted. Continue? ||| Kayıtları Geri Yükle, şunlar için kurulumdan önceki kayıtları geri getirir: {0}. Mevcut kayıt klasörü silinir. Devam edilsin mi?
		Re-Saved: {0}. ||| Kayıtlar geri yüklendi: {0}.
		Re-Save failed: {0} ||| Geri yükleme başarısız: {0}
		Saved. No launch options. It starts normally. ||| Kaydedildi. Başlatma seçeneği yok. Normal başlar.
		Saved. {n0} variable(s), arguments: {1} ||| Kaydedildi. {n0} değişken, argümanlar: {1}
		Saved. {n0} variable(s) ||| Kaydedildi. {n0} değişken
		{0} {n1} row(s) skipped. {2} ||| {0} {n1} satır atlandı. {2}
		{0} Skipped {n1} line(s). {2} ||| {0} {n1} satır atlandı. {2}
		Row {n0}: {1} ||| Satır {n0}: {1}
		Add a name. ||| Bir ad ekleyin.
		A name cannot contain =. ||| Ad = içeremez.
		This name is already in a row above. ||| Bu ad yukarıdaki bir satırda zaten var.
		Not saved: {0} ||| Kaydedilmedi: {0}
		Nothing to paste: copy lines like NAME=value first. ||| Yapıştırılacak bir şey yok: önce NAME=value gibi satırları kopyalayın.
		Nothing to copy yet. ||| Henüz kopyalanacak bir şey yok.
		Copied {n0} variable(s) to the clipboard. ||| {n0} değişken panoya kopyalandı.
		Could not copy: {0} ||| Kopyalanamadı: {0}
		Remove all variables ||| Tüm değişkenleri kaldır
		Remove all {n0} environment variable(s) for {1}? ||| {1} için {n0} ortam değişkeninin tümü kaldırılsın mı?
		No runners are installed yet. Install one on the Launch page first. ||| Henüz kurulu runner yok. Önce Başlat sayfasından bir tane kurun.
		No GitHub URL set yet. Set it in Custom Runners above. ||| Henüz GitHub URL'si ayarlanmadı. Yukarıdaki Özel Runner'lar bölümünden ayarlayın.
		No GitHub URL is set for this runner yet. ||| Bu runner için henüz GitHub URL'si ayarlanmadı.
		# Message boxes
		Stop the game before deleting {0}. ||| {0} silinmeden önce oyunu durdurun.
		There is no {0} to delete yet. Install the runner first. ||| Henüz silinecek {0} yok. Önce runner'ı kurun.
		There is nothing to delete yet. Install the runner first. ||| Henüz silinecek bir şey yok. Önce runner'ı kurun.
		Wait until {0} has finished. ||| {0} bitene kadar bekleyin.
		The file must be {0}. ||| Dosya {0} olmalı.
		Could not delete {0}: {1} ||| {0} silinemedi: {1}
		Install darner.exe first (Install last or Install old). ||| Önce darner.exe'yi kurun (Son sürümü kur ya da Eski sürümü kur).
		Set the Game Folder in Settings first. victory.exe is downloaded into it. ||| Önce Ayarlar'da Oyun Klasörü'nü belirleyin. victory.exe oraya indirilir.
		{0} is not in the CNF folder. Install CNF again. ||| {0} CNF klasöründe yok. CNF'yi yeniden kurun.
		Could not start {0}: {1} ||| {0} başlatılamadı: {1}
		Could not open the file: {0} ||| Dosya açılamadı: {0}
		Could not open the folder: {0} ||| Klasör açılamadı: {0}
		Could not open browser: {0} ||| Tarayıcı açılamadı: {0}
		Failed to delete {0}: {1} ||| {0} silinemedi: {1}
		Delete {0}? Its whole folder is removed, including everything saved in it. ||| {0} silinsin mi? İçinde kaydedilen her şey dahil tüm klasörü kaldırılır.
		Delete everything in the mods folder of {0}? ||| {0} mod klasöründeki her şey silinsin mi?
		Some files could not be deleted: ||| Bazı dosyalar silinemedi:
		Could not move CNF-Larp: {0} ||| CNF-Larp taşınamadı: {0}
		CNF-Larp was moved to: {0} ||| CNF-Larp şuraya taşındı: {0}
		# Layout captions
		Update available ||| Güncelleme mevcut
		Minimize ||| Simge durumuna küçült
		Maximize ||| Ekranı kapla
		Status colors ||| Durum renkleri
		GPU: AMD ||| GPU: AMD
		GPU: NVIDIA ||| GPU: NVIDIA
		Console: Series S ||| Konsol: Series S
		Console: Series X ||| Konsol: Series X
		Game Folder and Game Exe are not selected. Please select them in Settings. ||| Oyun Klasörü ve Oyun Exe'si seçilmedi. Lütfen bunları Ayarlar'dan seçin.
		Set up a runner to play it from here. ||| Buradan oynamak için bir runner ayarlayın.
		One-Click Play ||| Tek Tıkla Oyna
		New Setup ||| Yeni Kurulum
		Delete Setup ||| Kurulumu Sil
		▶  Play ||| ▶  Oyna
		Play Series S ||| Series S ile oyna
		Play Series X ||| Series X ile oyna
		Nothing is set up yet. Click Setup to choose what this button plays. ||| Henüz hiçbir şey ayarlanmadı. Bu düğmenin neyi oynatacağını seçmek için Kurulum'a tıklayın.
		Setup ||| Kurulum
		☕  Support the Launcher ||| ☕  Başlatıcıyı Destekle
		Change folder ||| Klasörü değiştir
		Check a manually added darner.exe ||| Elle eklenen darner.exe'yi denetle
		Delete darner.exe ||| darner.exe'yi sil
		Delete everything ||| Her şeyi sil
		Frame generation type ||| Kare oluşturma türü
		Frame generation ||| Kare oluşturma
		Console ||| Konsol
		Input (Series X) ||| Giriş (Series X)
		Render size (Series S) ||| İşleme boyutu (Series S)
		Output (Series X) ||| Çıkış (Series X)
		Aspect ratio ||| En boy oranı
		Output (Series S) ||| Çıkış (Series S)
		DLSS mode ||| DLSS modu
		DLSS model ||| DLSS modeli
		Texture quality ||| Doku kalitesi
		FPS limit ||| FPS sınırı
		MFG unlocker (a mod) ||| MFG kilit açıcı (bir mod)
		Stats panel ||| İstatistik paneli
		Fullscreen ||| Tam ekran
		Other Settings ||| Diğer Ayarlar
		Frame-rate line ||| Kare hızı satırı
		Capture the mouse ||| Fareyi yakala
		Save Settings ||| Ayarları Kaydet
		darner-settings.txt does not exist yet. Start Darner once: the game creates it. ||| darner-settings.txt henüz yok. Darner'ı bir kez başlatın: oyun dosyayı oluşturur.
		Get DLSS ||| DLSS'i indir
		Get FSR ||| FSR'yi indir
		Open darner-settings.txt ||| darner-settings.txt dosyasını aç
		Darner Settings ||| Darner Ayarları
		Preload Shaders ||| Gölgelendiricileri önceden yükle
		Report ||| Rapor
		Leader ||| Lider
		Check a manually added victory.exe ||| Elle eklenen victory.exe'yi denetle
		Delete victory.exe ||| victory.exe'yi sil
		Original CNF ||| Orijinal CNF
		larp.zip from the CNF release page. ||| CNF sürüm sayfasındaki larp.zip.
		Larpcity (Community) ||| Larpcity (Topluluk)
		The nvidia-FULL or amd-FULL community build. ||| nvidia-FULL ya da amd-FULL topluluk derlemesi.
		The zip release of the AMD build. ||| AMD derlemesinin zip sürümü.
		Choose the CNF folder ||| CNF klasörünü seç
		Move the CNF folder ||| CNF klasörünü başka yere taşı
		Use the default folder ||| Varsayılan klasörü kullan
		The original CNF keeps its folder name: CNF-Larp. ||| Orijinal CNF klasör adını korur: CNF-Larp.
		Picture Settings ||| Görüntü Ayarları
		Other Settings (untested) ||| Diğer Ayarlar (test edilmedi)
		Choose a CNF build. ||| Bir CNF derlemesi seçin.
		Open FoxHound ||| FoxHound'u Aç
		FoxHound Settings ||| FoxHound Ayarları
		Resolution ||| Çözünürlük
		Display ||| Görüntü modu
		Textures ||| Dokular
		Priority ||| Öncelik
		Profile ||| Profil
		Ambient light ||| Ortam ışığı
		Water ||| Su
		Log level ||| Günlük düzeyi
		Auto-Save ||| Otomatik Kayıt
		Install backs up your saves to saves.old first. Re-Save brings back the saves from before Install. ||| Kur önce kayıtlarınızı saves.old klasörüne yedekler. Kayıtları Geri Yükle, Kur'dan önceki kayıtları geri getirir.
		VIctory Based Runners ||| VIctory tabanlı Runner'lar
		Custom Runner 1: GitHub URL ||| Özel Runner 1: GitHub URL'si
		Custom Runner 2: GitHub URL ||| Özel Runner 2: GitHub URL'si
		Custom Runner 3: GitHub URL ||| Özel Runner 3: GitHub URL'si
		Name ||| Ad
		Value ||| Değer
		Launcher ||| Başlatıcı
		Game Setup ||| Oyun Kurulumu
		Launch Options ||| Başlatma Seçenekleri
		Runner ||| Runner
		Extra arguments ||| Ek argümanlar
		Environment variables ||| Ortam değişkenleri
		No environment variables yet. ||| Henüz ortam değişkeni yok.
		+ Add Variable ||| + Değişken Ekle
		Paste ||| Yapıştır
		Copy ||| Kopyala
		Remove All ||| Tümünü Kaldır
		Cool Start ||| Soğuk Başlatma
		Runners folder ||| Runner klasörü
		Cache folder ||| Önbellek klasörü
		Caches ||| Önbellekler
		Pipeline cache ||| Pipeline önbelleği
		Darner cache ||| Darner önbelleği
		Original CNF cache ||| Orijinal CNF önbelleği
		Larpcity (Community) cache ||| Larpcity (Topluluk) önbelleği
		Larp-AMD cache ||| Larp-AMD önbelleği
		Options ||| Seçenekler
		Use Recommended Settings ||| Önerilen Ayarları Kullan
		Rename ||| Yeniden adlandır
		Remove ||| Kaldır
		""";
	/// <summary>
	/// Polish sidesteps count-dependent noun endings by putting a label before the number. 'Saved.
	/// {n0} variable(s)' becomes 'Zapisano. Zmienne: {n0}', so {n0} as 1 and as 5 read 'Zmienne: 1'
	/// and 'Zmienne: 5' with the same word. The row-skip messages do the same ('Pominięte wiersze:
	/// {n1}'), while the {0} and {2} around them keep their places. The last row, 'Remove', is
	/// rendered as 'Usuń zmienną', naming a variable where the English has no object. The
	/// key-bindings row uses „ ” quotation marks.
	/// </summary>
	internal const string PlData = """
		# Navigation and captions
		Home ||| Strona główna
		Launch ||| Uruchom
		Saves ||| Zapisy
		Mods ||| Mody
		Release Notes ||| Informacje o wydaniu
		Port Status ||| Stan portów
		Settings ||| Ustawienia
		Language ||| Język
		Install ||| Zainstaluj
		Install / Update ||| Zainstaluj / Aktualizuj
		⚙  Build ||| ⚙  Zbuduj
		Build ||| Zbuduj
		Update Source ||| Aktualizuj źródło
		Update ||| Aktualizuj
		Install last ||| Zainstaluj najnowszą
		Install old ||| Zainstaluj starszą
		Check ||| Sprawdź
		Check for updates ||| Sprawdź aktualizacje
		Play ||| Graj
		Stop ||| Zatrzymaj
		Send ||| Wyślij
		Open ||| Otwórz
		Refresh ||| Odśwież
		Clear ||| Wyczyść
		Delete ||| Usuń
		Save ||| Zapisz
		Browse... ||| Przeglądaj...
		Reset ||| Resetuj
		Releases ||| Wydania
		Change Settings ||| Zmień ustawienia
		Game Folder ||| Folder gry
		Game Exe ||| Plik exe gry
		Custom Runners ||| Własne runnery
		Runners ||| Runnery
		Storage ||| Miejsce na dysku
		Close ||| Zamknij
		Cancel ||| Anuluj
		OK ||| OK
		Error ||| Błąd
		Open folder ||| Otwórz folder
		Update Now ||| Aktualizuj teraz
		Open Release ||| Otwórz wydanie
		■  Stop Game ||| ■  Zatrzymaj grę
		▶  Launch Game ||| ▶  Uruchom grę
		Auto Update: ON ||| Automatyczna aktualizacja: WŁ.
		Auto Update: OFF ||| Automatyczna aktualizacja: WYŁ.
		Discord RPC: ON ||| Discord RPC: WŁ.
		Discord RPC: OFF ||| Discord RPC: WYŁ.
		Show Pre-launch Tips: ON ||| Wskazówki przed uruchomieniem: WŁ.
		Show Pre-launch Tips: OFF ||| Wskazówki przed uruchomieniem: WYŁ.
		Review Before Build: ON ||| Przegląd przed budowaniem: WŁ.
		Review Before Build: OFF ||| Przegląd przed budowaniem: WYŁ.
		(installed) ||| (zainstalowana)
		(experimental) ||| (eksperymentalna)
		{0}  (installed) ||| {0}  (zainstalowana)
		{0}  (experimental) ||| {0}  (eksperymentalna)
		{0}  (newest) ||| {0}  (najnowsza)
		# Key bindings window
		Key bindings ||| Przypisanie klawiszy
		Mouse and keyboard ||| Mysz i klawiatura
		Sensitivity ||| Czułość
		Move up ||| Ruch w górę
		Move down ||| Ruch w dół
		Move left ||| Ruch w lewo
		Move right ||| Ruch w prawo
		Right trigger (RT) ||| Prawy spust (RT)
		Left trigger (LT) ||| Lewy spust (LT)
		Left bumper (LB) ||| Lewy bumper (LB)
		Right bumper (RB) ||| Prawy bumper (RB)
		Left stick click (LS) ||| Wciśnięcie lewej gałki (LS)
		Right stick click (RS) ||| Wciśnięcie prawej gałki (RS)
		Menu ||| Menu
		View ||| Widok
		D-pad up ||| Krzyżak w górę
		D-pad down ||| Krzyżak w dół
		D-pad left ||| Krzyżak w lewo
		D-pad right ||| Krzyżak w prawo
		Turn on "Mouse and keyboard" and save. In the game, press F1 > Key bindings (mouse and keyboard) to change the keys. They are saved in bindings.ini in {0}. ||| Włącz „Mysz i klawiatura” i zapisz. W grze naciśnij F1 > Przypisanie klawiszy (mysz i klawiatura), aby zmienić klawisze. Są zapisywane w bindings.ini w {0}.
		# Combo items
		Off ||| Wył.
		On ||| Wł.
		Auto ||| Automatycznie
		Default ||| Domyślne
		Full ||| Pełna
		Half ||| Połowa
		No cap ||| Bez limitu
		On + Boost ||| Wł. + Boost
		Preset {0} ||| Preset {0}
		Quality ||| Jakość
		Balanced ||| Zrównoważony
		Performance ||| Wydajność
		Ultra Performance ||| Ultra wydajność
		Normal ||| Normalny
		Above normal ||| Powyżej normalnego
		High ||| Wysoki
		1080p class: Series S (lightest) ||| Klasa 1080p: Series S (najlżejszy)
		1440p: Series X (tested) ||| 1440p: Series X (przetestowany)
		4K: Series X profile ||| 4K: profil Series X
		Fullscreen (borderless) ||| Pełny ekran (bez ramki)
		Borderless window ||| Okno bez ramki
		Window with a title bar ||| Okno z paskiem tytułu
		30 fps (the title's own) ||| 30 fps (własne gry)
		60 fps (experimental) ||| 60 fps (eksperymentalnie)
		Detail on demand ||| Szczegóły na żądanie
		All detail loaded ||| Wszystkie szczegóły wczytane
		Profile {n0} ||| Profil {n0}
		# File and folder pickers
		Select the game folder ||| Wybierz folder gry
		Select the game exe (Game.exe) ||| Wybierz plik exe gry (Game.exe)
		Game executable (*.exe) ||| Plik wykonywalny gry (*.exe)
		All files ||| Wszystkie pliki
		Choose the folder with your game files and exe ||| Wybierz folder z plikami gry i plikiem exe
		Choose the {0} you added yourself ||| Wybierz {0} dodany samodzielnie
		Game exe (game_scarlett_master.exe) ||| Plik exe gry (game_scarlett_master.exe)
		Streamline folder (bin\x64) ||| Folder Streamline (bin\x64)
		# Dialogs
		Before you launch ||| Przed uruchomieniem
		Don't show this again ||| Nie pokazuj ponownie
		Before the game starts: ||| Zanim gra wystartuje:
		• The Pipeline option no longer exists. The game already collects its cache while you play. By the second or third time you play, the pipelines are built. ||| • Opcja Pipeline już nie istnieje. Gra sama zbiera pamięć podręczną podczas gry. Przy drugim lub trzecim uruchomieniu potoki są już zbudowane.
		• The Xbox Series S / X option does not work with some runners. If you get a black screen or a crash, try the other Xbox Series version. ||| • Opcja Xbox Series S / X nie działa z niektórymi runnerami. Jeśli pojawi się czarny ekran lub awaria, spróbuj drugiej wersji Xbox Series.
		• Using each runner's recommended settings is advised. You can see the recommended settings and what they do in Settings. ||| • Zalecane jest używanie zalecanych ustawień każdego runnera. Zalecane ustawienia i ich działanie znajdziesz w Ustawieniach.
		Install an older version ||| Zainstaluj starszą wersję
		Choose a release of {0} to download: ||| Wybierz wydanie {0} do pobrania:
		Choose a {0} release to download: ||| Wybierz wydanie {0} do pobrania:
		Choose a {0} version to download: ||| Wybierz wersję {0} do pobrania:
		No releases with a {0} were found. ||| Nie znaleziono wydań z {0}.
		Rename runner ||| Zmień nazwę runnera
		Name for this Custom Runner: ||| Nazwa tego własnego runnera:
		Move CNF folder ||| Przenieś folder CNF
		Preparing the move... ||| Przygotowywanie przeniesienia...
		Moving CNF-Larp: {0}% ({1} of {2}) ||| Przenoszenie CNF-Larp: {0}% ({1} z {2})
		Re-Save ||| Przywróć zapisy
		Which runner's saves do you want to bring back? ||| Zapisy którego runnera chcesz przywrócić?
		All ({0}) ||| Wszystkie ({0})
		# Status lines
		Working... ||| Pracuję...
		Running... ||| Działa...
		Stopped. ||| Zatrzymano.
		Checking... ||| Sprawdzanie...
		Checking for updates... ||| Sprawdzanie aktualizacji...
		Loading... ||| Wczytywanie...
		Loading releases... ||| Wczytywanie wydań...
		Unpacking... ||| Rozpakowywanie...
		Updated ||| Zaktualizowano
		Updated: {0} ||| Zaktualizowano: {0}
		Failed to load: {0} ||| Nie udało się wczytać: {0}
		Top 3 avg: {0}% · Reached: {1} ||| Średnia top 3: {0}% · Osiągnięto: {1}
		Please select a runner ||| Wybierz runnera
		Not installed ||| Nie zainstalowano
		Downloaded, not built ||| Pobrano, nie zbudowano
		Git is unavailable ||| Git jest niedostępny
		Up to date ||| Aktualne
		Up to date. ||| Aktualne.
		New update available ||| Dostępna nowa aktualizacja
		Source newer than build ||| Źródło nowsze niż build
		Could not check for updates ||| Nie udało się sprawdzić aktualizacji
		unknown ||| nieznana
		Emulator version: - ||| Wersja emulatora: -
		Emulator version: not installed ||| Wersja emulatora: nie zainstalowano
		Emulator version: {0} ||| Wersja emulatora: {0}
		Source: {0} · not built yet ||| Źródło: {0} · jeszcze nie zbudowano
		Source: {0} · built: {1} ||| Źródło: {0} · zbudowano: {1}
		Green: Runner is installed and up to date. ||| Zielony: runner jest zainstalowany i aktualny.
		Red: Runner repository was deleted or is no longer working. ||| Czerwony: repozytorium runnera zostało usunięte lub już nie działa.
		Yellow: New source upstream (Update Source), or downloaded but not built yet (Build). ||| Żółty: nowe źródło w repozytorium (Aktualizuj źródło) albo pobrane, ale jeszcze nie zbudowane (Zbuduj).
		Yellow: Runner is installed, but an update is available. ||| Żółty: runner jest zainstalowany, ale jest dostępna aktualizacja.
		Black: Runner is not built yet. ||| Czarny: runner nie jest jeszcze zbudowany.
		Black: Runner is not installed yet. ||| Czarny: runner nie jest jeszcze zainstalowany.
		Not installed yet. Click Install. ||| Jeszcze nie zainstalowano. Kliknij Zainstaluj.
		Installed (manual install). ||| Zainstalowano (instalacja ręczna).
		Installed: {0}. Update available: {1}. ||| Zainstalowano: {0}. Dostępna aktualizacja: {1}.
		Installed: {0} (up to date). ||| Zainstalowano: {0} (aktualne).
		Installed: {0} (release {1}) ||| Zainstalowano: {0} (wydanie {1})
		Installed: {0} ||| Zainstalowano: {0}
		Installed in {0} (release {1}) ||| Zainstalowano w {0} (wydanie {1})
		Installed in {0} ||| Zainstalowano w {0}
		Not installed for any runner. ||| Nie zainstalowano dla żadnego runnera.
		Installed for: {0} ||| Zainstalowano dla: {0}
		Update available: {0} (current: {1}). ||| Dostępna aktualizacja: {0} (obecna: {1}).
		Update available: {0} ||| Dostępna aktualizacja: {0}
		Latest version: {0} ||| Najnowsza wersja: {0}
		Latest release: {0}. Click Install to download it. ||| Najnowsze wydanie: {0}. Kliknij Zainstaluj, aby je pobrać.
		Latest release: {0} (current: {1}). ||| Najnowsze wydanie: {0} (obecna: {1}).
		Up to date (release {0}). ||| Aktualne (wydanie {0}).
		Up to date ({0}). ||| Aktualne ({0}).
		You are up to date ({0}). ||| Masz najnowszą wersję ({0}).
		No releases published yet (current: {0}). ||| Brak opublikowanych wydań (obecna: {0}).
		A new release is available ({0} -> {1}). Click Install to update. ||| Dostępne nowe wydanie ({0} -> {1}). Kliknij Zainstaluj, aby zaktualizować.
		An update is available ({0} -> {1}). Click Install to update. ||| Dostępna aktualizacja ({0} -> {1}). Kliknij Zainstaluj, aby zaktualizować.
		A new release is available ({0}). Press Update. ||| Dostępne nowe wydanie ({0}). Naciśnij Aktualizuj.
		A new release is available. Press Update. ||| Dostępne nowe wydanie. Naciśnij Aktualizuj.
		{0} is not downloaded yet. Press Update. ||| {0} nie został jeszcze pobrany. Naciśnij Aktualizuj.
		Not installed yet. Press Update to download it, then Build. ||| Jeszcze nie zainstalowano. Naciśnij Aktualizuj, aby pobrać, a potem Zbuduj.
		This Custom Runner has no GitHub URL yet. Use the gear > Change Settings. ||| Ten własny runner nie ma jeszcze adresu URL GitHub. Użyj koła zębatego > Zmień ustawienia.
		Could not read the latest release. ||| Nie udało się odczytać najnowszego wydania.
		Could not check (offline?). ||| Nie udało się sprawdzić (brak sieci?).
		Could not check (offline or git missing). ||| Nie udało się sprawdzić (brak sieci lub gita).
		Could not check: {0} ||| Nie udało się sprawdzić: {0}
		Could not check for updates: {0} ||| Nie udało się sprawdzić aktualizacji: {0}
		Downloading darner.exe... ||| Pobieranie darner.exe...
		Downloading darner.exe... {n0}% ||| Pobieranie darner.exe... {n0}%
		Downloading darner.exe... {n0} MB ||| Pobieranie darner.exe... {n0} MB
		Downloading victory.exe... ||| Pobieranie victory.exe...
		Downloading FoxHound... ||| Pobieranie FoxHound...
		Downloading larp.zip... ||| Pobieranie larp.zip...
		Install failed: {0} ||| Instalacja nie powiodła się: {0}
		ERROR: {0} ||| BŁĄD: {0}
		victory.exe exited with code {0}. ||| victory.exe zakończył działanie z kodem {0}.
		Could not load the {0} releases: {1} ||| Nie udało się wczytać wydań {0}: {1}
		Could not read the {0} release page: {1} ||| Nie udało się odczytać strony wydań {0}: {1}
		Please continue from the log below. ||| Kontynuuj w dzienniku poniżej.
		Input: {0} ||| Wejście: {0}
		Output: {0} ||| Wyjście: {0}
		Loaded from {0} ||| Wczytano z {0}
		# Launcher update
		Downloading update... ||| Pobieranie aktualizacji...
		Downloading update... {n0}% ||| Pobieranie aktualizacji... {n0}%
		Checking the download... ||| Sprawdzanie pobranego pliku...
		Extracting update... ||| Rozpakowywanie aktualizacji...
		Installing update... ||| Instalowanie aktualizacji...
		Restarting launcher... ||| Ponowne uruchamianie launchera...
		Update {0} found, but its download is not ready yet. ||| Znaleziono aktualizację {0}, ale jej plik nie jest jeszcze gotowy.
		Updating to {0}... the launcher restarts by itself. ||| Aktualizacja do {0}... launcher uruchomi się ponownie sam.
		Updating to {0}: {1} ||| Aktualizacja do {0}: {1}
		Update failed: {0} ||| Aktualizacja nie powiodła się: {0}
		Auto Update failed: {0} ||| Automatyczna aktualizacja nie powiodła się: {0}
		# Save and settings
		Saved. Applies at the next start of darner.exe. ||| Zapisano. Zadziała przy następnym uruchomieniu darner.exe.
		Saved. FoxHound uses them the next time it starts. ||| Zapisano. FoxHound użyje ich przy następnym uruchomieniu.
		Run Foxhound.exe once first: the settings file is created then. ||| Najpierw uruchom raz Foxhound.exe: wtedy powstanie plik ustawień.
		Could not save: {0} ||| Nie udało się zapisać: {0}
		Changes are written to {0} at once. Some take effect at the next start. ||| Zmiany są od razu zapisywane w {0}. Niektóre zadziałają przy następnym uruchomieniu.
		{0} = {1} written to settings.ini. ||| {0} = {1} zapisano w settings.ini.
		Not written: {0} ||| Nie zapisano: {0}
		Not found yet. Start CNF once so its data\TITLE_ID\saves folder is created, then press Refresh. ||| Jeszcze nie znaleziono. Uruchom raz CNF, aby powstał jego folder data\TITLE_ID\saves, a potem naciśnij Odśwież.
		No save folder yet. Install the Darner runner and run the game once; the folder is created automatically. ||| Nie ma jeszcze folderu zapisów. Zainstaluj runner Darner i uruchom grę raz; folder powstanie automatycznie.
		No save folder yet. Run a Victory-based runner once; the folder is created automatically. ||| Nie ma jeszcze folderu zapisów. Uruchom raz runner oparty na Victory; folder powstanie automatycznie.
		There is no saves.old backup to bring back yet. A backup is made the first time you press Install. ||| Nie ma jeszcze kopii saves.old do przywrócenia. Kopia powstaje przy pierwszym naciśnięciu Zainstaluj.
		Re-Save brings back the saves from before Install for: {0}. The current saves folder is deleted. Continue? ||| Przywracanie przywróci zapisy sprzed instalacji dla: {0}. Obecny folder zapisów zostanie usunięty. Kontynuować?
		Re-Saved: {0}. ||| Przywrócono zapisy: {0}.
		Re-Save failed: {0} ||| Przywracanie nie powiodło się: {0}
		Saved. No launch options. It starts normally. ||| Zapisano. Brak opcji uruchamiania. Uruchamia się normalnie.
		Saved. {n0} variable(s), arguments: {1} ||| Zapisano. Zmienne: {n0}, argumenty: {1}
		Saved. {n0} variable(s) ||| Zapisano. Zmienne: {n0}
		{0} {n1} row(s) skipped. {2} ||| {0} Pominięte wiersze: {n1}. {2}
		{0} Skipped {n1} line(s). {2} ||| {0} Pominięte linie: {n1}. {2}
		Row {n0}: {1} ||| Wiersz {n0}: {1}
		Add a name. ||| Dodaj nazwę.
		A name cannot contain =. ||| Nazwa nie może zawierać =.
		This name is already in a row above. ||| Ta nazwa jest już w wierszu powyżej.
		Not saved: {0} ||| Nie zapisano: {0}
		Nothing to paste: copy lines like NAME=value first. ||| Nic do wklejenia: najpierw skopiuj wiersze typu NAME=value.
		Nothing to copy yet. ||| Na razie nie ma czego kopiować.
		Copied {n0} variable(s) to the clipboard. ||| Skopiowano zmienne do schowka: {n0}.
		Could not copy: {0} ||| Nie udało się skopiować: {0}
		Remove all variables ||| Usuń wszystkie zmienne
		Remove all {n0} environment variable(s) for {1}? ||| Usunąć wszystkie zmienne środowiskowe ({n0}) dla {1}?
		No runners are installed yet. Install one on the Launch page first. ||| Nie zainstalowano jeszcze żadnego runnera. Najpierw zainstaluj jeden na stronie Uruchom.
		No GitHub URL set yet. Set it in Custom Runners above. ||| Nie ustawiono jeszcze adresu URL GitHub. Ustaw go powyżej we Własnych runnerach.
		No GitHub URL is set for this runner yet. ||| Dla tego runnera nie ustawiono jeszcze adresu URL GitHub.
		# Message boxes
		Stop the game before deleting {0}. ||| Zatrzymaj grę przed usunięciem {0}.
		There is no {0} to delete yet. Install the runner first. ||| Nie ma jeszcze {0} do usunięcia. Najpierw zainstaluj runner.
		There is nothing to delete yet. Install the runner first. ||| Na razie nie ma nic do usunięcia. Najpierw zainstaluj runner.
		Wait until {0} has finished. ||| Zaczekaj, aż {0} zakończy działanie.
		The file must be {0}. ||| Plik musi być {0}.
		Could not delete {0}: {1} ||| Nie udało się usunąć {0}: {1}
		Install darner.exe first (Install last or Install old). ||| Najpierw zainstaluj darner.exe (Zainstaluj najnowszą lub Zainstaluj starszą).
		Set the Game Folder in Settings first. victory.exe is downloaded into it. ||| Najpierw ustaw folder gry w Ustawieniach. victory.exe jest do niego pobierany.
		{0} is not in the CNF folder. Install CNF again. ||| {0} nie ma w folderze CNF. Zainstaluj CNF ponownie.
		Could not start {0}: {1} ||| Nie udało się uruchomić {0}: {1}
		Could not open the file: {0} ||| Nie udało się otworzyć pliku: {0}
		Could not open the folder: {0} ||| Nie udało się otworzyć folderu: {0}
		Could not open browser: {0} ||| Nie udało się otworzyć przeglądarki: {0}
		Failed to delete {0}: {1} ||| Nie udało się usunąć {0}: {1}
		Delete {0}? Its whole folder is removed, including everything saved in it. ||| Usunąć {0}? Cały jego folder zostanie usunięty razem ze wszystkim, co w nim zapisano.
		Delete everything in the mods folder of {0}? ||| Usunąć całą zawartość folderu modów {0}?
		Some files could not be deleted: ||| Nie udało się usunąć niektórych plików:
		Could not move CNF-Larp: {0} ||| Nie udało się przenieść CNF-Larp: {0}
		CNF-Larp was moved to: {0} ||| CNF-Larp przeniesiono do: {0}
		# Layout captions
		Update available ||| Dostępna aktualizacja
		Minimize ||| Minimalizuj
		Maximize ||| Maksymalizuj
		Status colors ||| Kolory stanu
		GPU: AMD ||| GPU: AMD
		GPU: NVIDIA ||| GPU: NVIDIA
		Console: Series S ||| Konsola: Series S
		Console: Series X ||| Konsola: Series X
		Game Folder and Game Exe are not selected. Please select them in Settings. ||| Nie wybrano folderu gry ani pliku exe gry. Wybierz je w Ustawieniach.
		Set up a runner to play it from here. ||| Skonfiguruj runnera, aby grać stąd.
		One-Click Play ||| Graj jednym kliknięciem
		New Setup ||| Nowa konfiguracja
		Delete Setup ||| Usuń konfigurację
		▶  Play ||| ▶  Graj
		Play Series S ||| Graj jako Series S
		Play Series X ||| Graj jako Series X
		Nothing is set up yet. Click Setup to choose what this button plays. ||| Nic jeszcze nie skonfigurowano. Kliknij Konfiguruj, aby wybrać, co uruchamia ten przycisk.
		Setup ||| Konfiguruj
		☕  Support the Launcher ||| ☕  Wesprzyj launcher
		Change folder ||| Zmień folder
		Check a manually added darner.exe ||| Sprawdź ręcznie dodany darner.exe
		Delete darner.exe ||| Usuń darner.exe
		Delete everything ||| Usuń wszystko
		Frame generation type ||| Typ generowania klatek
		Frame generation ||| Generowanie klatek
		Console ||| Konsola
		Input (Series X) ||| Wejście (Series X)
		Render size (Series S) ||| Rozmiar renderowania (Series S)
		Output (Series X) ||| Wyjście (Series X)
		Aspect ratio ||| Proporcje obrazu
		Output (Series S) ||| Wyjście (Series S)
		DLSS mode ||| Tryb DLSS
		DLSS model ||| Model DLSS
		Texture quality ||| Jakość tekstur
		FPS limit ||| Limit FPS
		MFG unlocker (a mod) ||| Odblokowanie MFG (mod)
		Stats panel ||| Panel statystyk
		Fullscreen ||| Pełny ekran
		Other Settings ||| Inne ustawienia
		Frame-rate line ||| Linia liczby klatek
		Capture the mouse ||| Przechwytuj mysz
		Save Settings ||| Zapisz ustawienia
		darner-settings.txt does not exist yet. Start Darner once: the game creates it. ||| Plik darner-settings.txt jeszcze nie istnieje. Uruchom raz Darnera: gra go utworzy.
		Get DLSS ||| Pobierz DLSS
		Get FSR ||| Pobierz FSR
		Open darner-settings.txt ||| Otwórz darner-settings.txt
		Darner Settings ||| Ustawienia Darnera
		Preload Shaders ||| Wstępnie wczytaj shadery
		Report ||| Raport
		Leader ||| Lider
		Check a manually added victory.exe ||| Sprawdź ręcznie dodany victory.exe
		Delete victory.exe ||| Usuń victory.exe
		Original CNF ||| Oryginalny CNF
		larp.zip from the CNF release page. ||| larp.zip ze strony wydań CNF.
		Larpcity (Community) ||| Larpcity (społeczność)
		The nvidia-FULL or amd-FULL community build. ||| Build społeczności nvidia-FULL lub amd-FULL.
		The zip release of the AMD build. ||| Wydanie zip buildu AMD.
		Choose the CNF folder ||| Wybierz folder CNF
		Move the CNF folder ||| Przenieś folder CNF w inne miejsce
		Use the default folder ||| Użyj domyślnego folderu
		The original CNF keeps its folder name: CNF-Larp. ||| Oryginalny CNF zachowuje nazwę swojego folderu: CNF-Larp.
		Picture Settings ||| Ustawienia obrazu
		Other Settings (untested) ||| Inne ustawienia (nieprzetestowane)
		Choose a CNF build. ||| Wybierz build CNF.
		Open FoxHound ||| Otwórz FoxHound
		FoxHound Settings ||| Ustawienia FoxHound
		Resolution ||| Rozdzielczość
		Display ||| Tryb wyświetlania
		Textures ||| Tekstury
		Priority ||| Priorytet
		Profile ||| Profil
		Ambient light ||| Światło otoczenia
		Water ||| Woda
		Log level ||| Poziom logowania
		Auto-Save ||| Autozapis
		Install backs up your saves to saves.old first. Re-Save brings back the saves from before Install. ||| Zainstaluj najpierw kopiuje twoje zapisy do saves.old. Przywróć zapisy przywraca zapisy sprzed instalacji.
		VIctory Based Runners ||| Runnery oparte na VIctory
		Custom Runner 1: GitHub URL ||| Własny runner 1: adres URL GitHub
		Custom Runner 2: GitHub URL ||| Własny runner 2: adres URL GitHub
		Custom Runner 3: GitHub URL ||| Własny runner 3: adres URL GitHub
		Name ||| Nazwa
		Value ||| Wartość
		Launcher ||| Launcher
		Game Setup ||| Konfiguracja gry
		Launch Options ||| Opcje uruchamiania
		Runner ||| Runner
		Extra arguments ||| Dodatkowe argumenty
		Environment variables ||| Zmienne środowiskowe
		No environment variables yet. ||| Nie ma jeszcze zmiennych środowiskowych.
		+ Add Variable ||| + Dodaj zmienną
		Paste ||| Wklej
		Copy ||| Kopiuj
		Remove All ||| Usuń wszystkie
		Cool Start ||| Zimny start
		Runners folder ||| Folder runnerów
		Cache folder ||| Folder pamięci podręcznej
		Caches ||| Pamięci podręczne
		Pipeline cache ||| Pamięć podręczna potoków
		Darner cache ||| Pamięć podręczna Darnera
		Original CNF cache ||| Pamięć podręczna oryginalnego CNF
		Larpcity (Community) cache ||| Pamięć podręczna Larpcity (społeczność)
		Larp-AMD cache ||| Pamięć podręczna Larp-AMD
		Options ||| Opcje
		Use Recommended Settings ||| Użyj zalecanych ustawień
		Rename ||| Zmień nazwę
		Remove ||| Usuń zmienną
		""";
	/// <summary>
	/// Portuguese marks plurals with '(is)' and '(s)', as in 'variável(is)' and 'copiada(s)'. With
	/// {n0} as 3, 'Copied {n0} variable(s) to the clipboard.' becomes '3 variável(is) copiada(s)
	/// para a área de transferência.', with the number moved to the front. 'Saves ||| Saves' keeps
	/// the English word. 'Updated' and 'Up to date' both become 'Atualizado', and the two 'Latest
	/// ...' English variants share 'Versão mais recente'.
	/// </summary>
	internal const string PtData = """
		# Navigation and captions
		Home ||| Início
		Launch ||| Iniciar
		Saves ||| Saves
		Mods ||| Mods
		Release Notes ||| Notas da versão
		Port Status ||| Status dos ports
		Settings ||| Configurações
		Language ||| Idioma
		Install ||| Instalar
		Install / Update ||| Instalar / Atualizar
		⚙  Build ||| ⚙  Compilar
		Build ||| Compilar
		Update Source ||| Atualizar código-fonte
		Update ||| Atualizar
		Install last ||| Instalar a mais recente
		Install old ||| Instalar antiga
		Check ||| Verificar
		Check for updates ||| Procurar atualizações
		Play ||| Jogar
		Stop ||| Parar
		Send ||| Enviar
		Open ||| Abrir
		Refresh ||| Recarregar
		Clear ||| Limpar
		Delete ||| Excluir
		Save ||| Salvar
		Browse... ||| Procurar...
		Reset ||| Redefinir
		Releases ||| Versões
		Change Settings ||| Alterar configurações
		Game Folder ||| Pasta do jogo
		Game Exe ||| Exe do jogo
		Custom Runners ||| Runners personalizados
		Runners ||| Runners
		Storage ||| Armazenamento
		Close ||| Fechar
		Cancel ||| Cancelar
		OK ||| OK
		Error ||| Erro
		Open folder ||| Abrir pasta
		Update Now ||| Atualizar agora
		Open Release ||| Abrir versão
		■  Stop Game ||| ■  Parar jogo
		▶  Launch Game ||| ▶  Iniciar jogo
		Auto Update: ON ||| Atualização automática: LIGADA
		Auto Update: OFF ||| Atualização automática: DESLIGADA
		Discord RPC: ON ||| Discord RPC: LIGADO
		Discord RPC: OFF ||| Discord RPC: DESLIGADO
		Show Pre-launch Tips: ON ||| Dicas antes de iniciar: LIGADO
		Show Pre-launch Tips: OFF ||| Dicas antes de iniciar: DESLIGADO
		Review Before Build: ON ||| Revisar antes de compilar: LIGADO
		Review Before Build: OFF ||| Revisar antes de compilar: DESLIGADO
		(installed) ||| (instalada)
		(experimental) ||| (experimental)
		{0}  (installed) ||| {0}  (instalada)
		{0}  (experimental) ||| {0}  (experimental)
		{0}  (newest) ||| {0}  (mais recente)
		# Key bindings window
		Key bindings ||| Atalhos de teclas
		Mouse and keyboard ||| Mouse e teclado
		Sensitivity ||| Sensibilidade
		Move up ||| Mover para cima
		Move down ||| Mover para baixo
		Move left ||| Mover para a esquerda
		Move right ||| Mover para a direita
		Right trigger (RT) ||| Gatilho direito (RT)
		Left trigger (LT) ||| Gatilho esquerdo (LT)
		Left bumper (LB) ||| Botão superior esquerdo (LB)
		Right bumper (RB) ||| Botão superior direito (RB)
		Left stick click (LS) ||| Clique do analógico esquerdo (LS)
		Right stick click (RS) ||| Clique do analógico direito (RS)
		Menu ||| Menu
		View ||| Exibir
		D-pad up ||| Direcional para cima
		D-pad down ||| Direcional para baixo
		D-pad left ||| Direcional para a esquerda
		D-pad right ||| Direcional para a direita
		Turn on "Mouse and keyboard" and save. In the game, press F1 > Key bindings (mouse and keyboard) to change the keys. They are saved in bindings.ini in {0}. ||| Ative "Mouse e teclado" e salve. No jogo, pressione F1 > Atalhos de teclas (mouse e teclado) para mudar as teclas. Elas ficam salvas em bindings.ini em {0}.
		# Combo items
		Off ||| Desligado
		On ||| Ligado
		Auto ||| Automático
		Default ||| Padrão
		Full ||| Completa
		Half ||| Metade
		No cap ||| Sem limite
		On + Boost ||| Ligado + Boost
		Preset {0} ||| Predefinição {0}
		Quality ||| Qualidade
		Balanced ||| Equilibrado
		Performance ||| Desempenho
		Ultra Performance ||| Ultra desempenho
		Normal ||| Normal
		Above normal ||| Acima do normal
		High ||| Alta
		1080p class: Series S (lightest) ||| Classe 1080p: Series S (mais leve)
		1440p: Series X (tested) ||| 1440p: Series X (testado)
		4K: Series X profile ||| 4K: perfil Series X
		Fullscreen (borderless) ||| Tela cheia (sem bordas)
		Borderless window ||| Janela sem bordas
		Window with a title bar ||| Janela com barra de título
		30 fps (the title's own) ||| 30 fps (o próprio do jogo)
		60 fps (experimental) ||| 60 fps (experimental)
		Detail on demand ||| Detalhes sob demanda
		All detail loaded ||| Todos os detalhes carregados
		Profile {n0} ||| Perfil {n0}
		# File and folder pickers
		Select the game folder ||| Selecione a pasta do jogo
		Select the game exe (Game.exe) ||| Selecione o exe do jogo (Game.exe)
		Game executable (*.exe) ||| Executável do jogo (*.exe)
		All files ||| Todos os arquivos
		Choose the folder with your game files and exe ||| Escolha a pasta com os arquivos do jogo e o exe
		Choose the {0} you added yourself ||| Escolha o {0} que você mesmo adicionou
		Game exe (game_scarlett_master.exe) ||| Exe do jogo (game_scarlett_master.exe)
		Streamline folder (bin\x64) ||| Pasta do Streamline (bin\x64)
		# Dialogs
		Before you launch ||| Antes de iniciar
		Don't show this again ||| Não mostrar novamente
		Before the game starts: ||| Antes de o jogo começar:
		• The Pipeline option no longer exists. The game already collects its cache while you play. By the second or third time you play, the pipelines are built. ||| • A opção Pipeline não existe mais. O jogo já coleta o cache enquanto você joga. Na segunda ou terceira vez que você jogar, os pipelines estarão prontos.
		• The Xbox Series S / X option does not work with some runners. If you get a black screen or a crash, try the other Xbox Series version. ||| • A opção Xbox Series S / X não funciona com alguns runners. Se aparecer tela preta ou o jogo travar, tente a outra versão do Xbox Series.
		• Using each runner's recommended settings is advised. You can see the recommended settings and what they do in Settings. ||| • Recomenda-se usar as configurações recomendadas de cada runner. Você pode ver as configurações recomendadas e o que elas fazem em Configurações.
		Install an older version ||| Instalar uma versão anterior
		Choose a release of {0} to download: ||| Escolha uma versão de {0} para baixar:
		Choose a {0} release to download: ||| Escolha uma versão de {0} para baixar:
		Choose a {0} version to download: ||| Escolha uma versão de {0} para baixar:
		No releases with a {0} were found. ||| Nenhuma versão com {0} foi encontrada.
		Rename runner ||| Renomear runner
		Name for this Custom Runner: ||| Nome para este runner personalizado:
		Move CNF folder ||| Mover pasta do CNF
		Preparing the move... ||| Preparando a mudança...
		Moving CNF-Larp: {0}% ({1} of {2}) ||| Movendo CNF-Larp: {0}% ({1} de {2})
		Re-Save ||| Restaurar saves
		Which runner's saves do you want to bring back? ||| De qual runner você quer recuperar os saves?
		All ({0}) ||| Todos ({0})
		# Status lines
		Working... ||| Processando...
		Running... ||| Em execução...
		Stopped. ||| Parado.
		Checking... ||| Verificando...
		Checking for updates... ||| Procurando atualizações...
		Loading... ||| Carregando...
		Loading releases... ||| Carregando versões...
		Unpacking... ||| Descompactando...
		Updated ||| Atualizado
		Updated: {0} ||| Atualizado: {0}
		Failed to load: {0} ||| Falha ao carregar: {0}
		Top 3 avg: {0}% · Reached: {1} ||| Média top 3: {0}% · Alcançado: {1}
		Please select a runner ||| Selecione um runner
		Not installed ||| Não instalado
		Downloaded, not built ||| Baixado, não compilado
		Git is unavailable ||| Git indisponível
		Up to date ||| Atualizado
		Up to date. ||| Atualizado.
		New update available ||| Nova atualização disponível
		Source newer than build ||| Código-fonte mais novo que a compilação
		Could not check for updates ||| Não foi possível procurar atualizações
		unknown ||| desconhecida
		Emulator version: - ||| Versão do emulador: -
		Emulator version: not installed ||| Versão do emulador: não instalado
		Emulator version: {0} ||| Versão do emulador: {0}
		Source: {0} · not built yet ||| Código-fonte: {0} · ainda não compilado
		Source: {0} · built: {1} ||| Código-fonte: {0} · compilado: {1}
		Green: Runner is installed and up to date. ||| Verde: o runner está instalado e atualizado.
		Red: Runner repository was deleted or is no longer working. ||| Vermelho: o repositório do runner foi excluído ou não funciona mais.
		Yellow: New source upstream (Update Source), or downloaded but not built yet (Build). ||| Amarelo: há código-fonte novo (Atualizar código-fonte), ou baixado mas ainda não compilado (Compilar).
		Yellow: Runner is installed, but an update is available. ||| Amarelo: o runner está instalado, mas há uma atualização disponível.
		Black: Runner is not built yet. ||| Preto: o runner ainda não foi compilado.
		Black: Runner is not installed yet. ||| Preto: o runner ainda não foi instalado.
		Not installed yet. Click Install. ||| Ainda não instalado. Clique em Instalar.
		Installed (manual install). ||| Instalado (instalação manual).
		Installed: {0}. Update available: {1}. ||| Instalado: {0}. Atualização disponível: {1}.
		Installed: {0} (up to date). ||| Instalado: {0} (atualizado).
		Installed: {0} (release {1}) ||| Instalado: {0} (versão {1})
		Installed: {0} ||| Instalado: {0}
		Installed in {0} (release {1}) ||| Instalado em {0} (versão {1})
		Installed in {0} ||| Instalado em {0}
		Not installed for any runner. ||| Não instalado em nenhum runner.
		Installed for: {0} ||| Instalado em: {0}
		Update available: {0} (current: {1}). ||| Atualização disponível: {0} (atual: {1}).
		Update available: {0} ||| Atualização disponível: {0}
		Latest version: {0} ||| Versão mais recente: {0}
		Latest release: {0}. Click Install to download it. ||| Versão mais recente: {0}. Clique em Instalar para baixá-la.
		Latest release: {0} (current: {1}). ||| Versão mais recente: {0} (atual: {1}).
		Up to date (release {0}). ||| Atualizado (versão {0}).
		Up to date ({0}). ||| Atualizado ({0}).
		You are up to date ({0}). ||| Você está atualizado ({0}).
		No releases published yet (current: {0}). ||| Nenhuma versão publicada ainda (atual: {0}).
		A new release is available ({0} -> {1}). Click Install to update. ||| Há uma nova versão ({0} -> {1}). Clique em Instalar para atualizar.
		An update is available ({0} -> {1}). Click Install to update. ||| Há uma atualização ({0} -> {1}). Clique em Instalar para atualizar.
		A new release is available ({0}). Press Update. ||| Há uma nova versão ({0}). Pressione Atualizar.
		A new release is available. Press Update. ||| Há uma nova versão. Pressione Atualizar.
		{0} is not downloaded yet. Press Update. ||| {0} ainda não foi baixado. Pressione Atualizar.
		Not installed yet. Press Update to download it, then Build. ||| Ainda não instalado. Pressione Atualizar para baixar e depois Compilar.
		This Custom Runner has no GitHub URL yet. Use the gear > Change Settings. ||| Este runner personalizado ainda não tem URL do GitHub. Use a engrenagem > Alterar configurações.
		Could not read the latest release. ||| Não foi possível ler a versão mais recente.
		Could not check (offline?). ||| Não foi possível verificar (offline?).
		Could not check (offline or git missing). ||| Não foi possível verificar (offline ou sem git).
		Could not check: {0} ||| Não foi possível verificar: {0}
		Could not check for updates: {0} ||| Não foi possível procurar atualizações: {0}
		Downloading darner.exe... ||| Baixando darner.exe...
		Downloading darner.exe... {n0}% ||| Baixando darner.exe... {n0}%
		Downloading darner.exe... {n0} MB ||| Baixando darner.exe... {n0} MB
		Downloading victory.exe... ||| Baixando victory.exe...
		Downloading FoxHound... ||| Baixando FoxHound...
		Downloading larp.zip... ||| Baixando larp.zip...
		Install failed: {0} ||| Falha na instalação: {0}
		ERROR: {0} ||| ERRO: {0}
		victory.exe exited with code {0}. ||| victory.exe terminou com o código {0}.
		Could not load the {0} releases: {1} ||| Não foi possível carregar as versões de {0}: {1}
		Could not read the {0} release page: {1} ||| Não foi possível ler a página de versões de {0}: {1}
		Please continue from the log below. ||| Continue pelo log abaixo.
		Input: {0} ||| Entrada: {0}
		Output: {0} ||| Saída: {0}
		Loaded from {0} ||| Carregado de {0}
		# Launcher update
		Downloading update... ||| Baixando atualização...
		Downloading update... {n0}% ||| Baixando atualização... {n0}%
		Checking the download... ||| Verificando o download...
		Extracting update... ||| Extraindo atualização...
		Installing update... ||| Instalando atualização...
		Restarting launcher... ||| Reiniciando o launcher...
		Update {0} found, but its download is not ready yet. ||| Atualização {0} encontrada, mas o download ainda não está pronto.
		Updating to {0}... the launcher restarts by itself. ||| Atualizando para {0}... o launcher reinicia sozinho.
		Updating to {0}: {1} ||| Atualizando para {0}: {1}
		Update failed: {0} ||| Falha na atualização: {0}
		Auto Update failed: {0} ||| Falha na atualização automática: {0}
		# Save and settings
		Saved. Applies at the next start of darner.exe. ||| Salvo. Vale a partir do próximo início do darner.exe.
		Saved. FoxHound uses them the next time it starts. ||| Salvo. O FoxHound vai usá-las na próxima vez que iniciar.
		Run Foxhound.exe once first: the settings file is created then. ||| Execute o Foxhound.exe uma vez primeiro: o arquivo de configurações é criado nessa hora.
		Could not save: {0} ||| Não foi possível salvar: {0}
		Changes are written to {0} at once. Some take effect at the next start. ||| As alterações são gravadas em {0} na hora. Algumas só valem no próximo início.
		{0} = {1} written to settings.ini. ||| {0} = {1} gravado em settings.ini.
		Not written: {0} ||| Não gravado: {0}
		Not found yet. Start CNF once so its data\TITLE_ID\saves folder is created, then press Refresh. ||| Ainda não encontrada. Inicie o CNF uma vez para criar a pasta data\TITLE_ID\saves e depois pressione Recarregar.
		No save folder yet. Install the Darner runner and run the game once; the folder is created automatically. ||| Ainda não há pasta de saves. Instale o runner Darner e rode o jogo uma vez; a pasta é criada automaticamente.
		No save folder yet. Run a Victory-based runner once; the folder is created automatically. ||| Ainda não há pasta de saves. Rode uma vez um runner baseado no Victory; a pasta é criada automaticamente.
		There is no saves.old backup to bring back yet. A backup is made the first time you press Install. ||| Ainda não há backup saves.old para recuperar. O backup é feito na primeira vez que você pressiona Instalar.
		Re-Save brings back the saves from before Install for: {0}. The current saves folder is deleted. Continue? ||| Restaurar traz de volta os saves de antes da instalação para: {0}. A pasta de saves atual será excluída. Continuar?
		Re-Saved: {0}. ||| Saves restaurados: {0}.
		Re-Save failed: {0} ||| Falha ao restaurar saves: {0}
		Saved. No launch options. It starts normally. ||| Salvo. Sem opções de inicialização. Inicia normalmente.
		Saved. {n0} variable(s), arguments: {1} ||| Salvo. {n0} variável(is), argumentos: {1}
		Saved. {n0} variable(s) ||| Salvo. {n0} variável(is)
		{0} {n1} row(s) skipped. {2} ||| {0} {n1} linha(s) ignorada(s). {2}
		{0} Skipped {n1} line(s). {2} ||| {0} {n1} linha(s) ignorada(s). {2}
		Row {n0}: {1} ||| Linha {n0}: {1}
		Add a name. ||| Adicione um nome.
		A name cannot contain =. ||| Um nome não pode conter =.
		This name is already in a row above. ||| Este nome já está em uma linha acima.
		Not saved: {0} ||| Não salvo: {0}
		Nothing to paste: copy lines like NAME=value first. ||| Nada para colar: copie primeiro linhas como NAME=value.
		Nothing to copy yet. ||| Nada para copiar ainda.
		Copied {n0} variable(s) to the clipboard. ||| {n0} variável(is) copiada(s) para a área de transferência.
		Could not copy: {0} ||| Não foi possível copiar: {0}
		Remove all variables ||| Remover todas as variáveis
		Remove all {n0} environment variable(s) for {1}? ||| Remover todas as {n0} variável(is) de ambiente de {1}?
		No runners are installed yet. Install one on the Launch page first. ||| Nenhum runner instalado ainda. Instale um primeiro na página Iniciar.
		No GitHub URL set yet. Set it in Custom Runners above. ||| Nenhuma URL do GitHub definida ainda. Defina-a acima em Runners personalizados.
		No GitHub URL is set for this runner yet. ||| Nenhuma URL do GitHub foi definida para este runner ainda.
		# Message boxes
		Stop the game before deleting {0}. ||| Pare o jogo antes de excluir {0}.
		There is no {0} to delete yet. Install the runner first. ||| Ainda não há {0} para excluir. Instale o runner primeiro.
		There is nothing to delete yet. Install the runner first. ||| Ainda não há nada para excluir. Instale o runner primeiro.
		Wait until {0} has finished. ||| Aguarde até {0} terminar.
		The file must be {0}. ||| O arquivo deve ser {0}.
		Could not delete {0}: {1} ||| Não foi possível excluir {0}: {1}
		Install darner.exe first (Install last or Install old). ||| Instale o darner.exe primeiro (Instalar a mais recente ou Instalar antiga).
		Set the Game Folder in Settings first. victory.exe is downloaded into it. ||| Defina primeiro a pasta do jogo em Configurações. O victory.exe é baixado nela.
		{0} is not in the CNF folder. Install CNF again. ||| {0} não está na pasta do CNF. Instale o CNF novamente.
		Could not start {0}: {1} ||| Não foi possível iniciar {0}: {1}
		Could not open the file: {0} ||| Não foi possível abrir o arquivo: {0}
		Could not open the folder: {0} ||| Não foi possível abrir a pasta: {0}
		Could not open browser: {0} ||| Não foi possível abrir o navegador: {0}
		Failed to delete {0}: {1} ||| Falha ao excluir {0}: {1}
		Delete {0}? Its whole folder is removed, including everything saved in it. ||| Excluir {0}? A pasta inteira será removida, incluindo tudo o que foi salvo nela.
		Delete everything in the mods folder of {0}? ||| Excluir tudo na pasta de mods de {0}?
		Some files could not be deleted: ||| Alguns arquivos não puderam ser excluídos:
		Could not move CNF-Larp: {0} ||| Não foi possível mover CNF-Larp: {0}
		CNF-Larp was moved to: {0} ||| CNF-Larp foi movido para: {0}
		# Layout captions
		Update available ||| Atualização disponível
		Minimize ||| Minimizar
		Maximize ||| Maximizar
		Status colors ||| Cores de status
		GPU: AMD ||| GPU: AMD
		GPU: NVIDIA ||| GPU: NVIDIA
		Console: Series S ||| Console: Series S
		Console: Series X ||| Console: Series X
		Game Folder and Game Exe are not selected. Please select them in Settings. ||| A pasta do jogo e o exe do jogo não foram selecionados. Selecione-os em Configurações.
		Set up a runner to play it from here. ||| Configure um runner para jogar por aqui.
		One-Click Play ||| Jogar com um clique
		New Setup ||| Nova configuração
		Delete Setup ||| Excluir configuração
		▶  Play ||| ▶  Jogar
		Play Series S ||| Jogar no Series S
		Play Series X ||| Jogar no Series X
		Nothing is set up yet. Click Setup to choose what this button plays. ||| Nada configurado ainda. Clique em Configurar para escolher o que este botão inicia.
		Setup ||| Configurar
		☕  Support the Launcher ||| ☕  Apoie o launcher
		Change folder ||| Alterar pasta
		Check a manually added darner.exe ||| Verificar um darner.exe adicionado manualmente
		Delete darner.exe ||| Excluir darner.exe
		Delete everything ||| Excluir tudo
		Frame generation type ||| Tipo de geração de quadros
		Frame generation ||| Geração de quadros
		Console ||| Console
		Input (Series X) ||| Entrada (Series X)
		Render size (Series S) ||| Tamanho de renderização (Series S)
		Output (Series X) ||| Saída (Series X)
		Aspect ratio ||| Proporção de tela
		Output (Series S) ||| Saída (Series S)
		DLSS mode ||| Modo DLSS
		DLSS model ||| Modelo DLSS
		Texture quality ||| Qualidade das texturas
		FPS limit ||| Limite de FPS
		MFG unlocker (a mod) ||| Desbloqueador de MFG (um mod)
		Stats panel ||| Painel de estatísticas
		Fullscreen ||| Tela cheia
		Other Settings ||| Outras configurações
		Frame-rate line ||| Linha de taxa de quadros
		Capture the mouse ||| Capturar o mouse
		Save Settings ||| Salvar configurações
		darner-settings.txt does not exist yet. Start Darner once: the game creates it. ||| O darner-settings.txt ainda não existe. Inicie o Darner uma vez: o jogo o cria.
		Get DLSS ||| Obter DLSS
		Get FSR ||| Obter FSR
		Open darner-settings.txt ||| Abrir darner-settings.txt
		Darner Settings ||| Configurações do Darner
		Preload Shaders ||| Pré-carregar shaders
		Report ||| Relatório
		Leader ||| Líder
		Check a manually added victory.exe ||| Verificar um victory.exe adicionado manualmente
		Delete victory.exe ||| Excluir victory.exe
		Original CNF ||| CNF original
		larp.zip from the CNF release page. ||| larp.zip da página de versões do CNF.
		Larpcity (Community) ||| Larpcity (comunidade)
		The nvidia-FULL or amd-FULL community build. ||| A compilação da comunidade nvidia-FULL ou amd-FULL.
		The zip release of the AMD build. ||| A versão zip da compilação AMD.
		Choose the CNF folder ||| Escolher a pasta do CNF
		Move the CNF folder ||| Mover a pasta do CNF
		Use the default folder ||| Usar a pasta padrão
		The original CNF keeps its folder name: CNF-Larp. ||| O CNF original mantém o nome da pasta: CNF-Larp.
		Picture Settings ||| Configurações de imagem
		Other Settings (untested) ||| Outras configurações (não testadas)
		Choose a CNF build. ||| Escolha uma compilação do CNF.
		Open FoxHound ||| Abrir FoxHound
		FoxHound Settings ||| Configurações do FoxHound
		Resolution ||| Resolução
		Display ||| Modo de tela
		Textures ||| Texturas
		Priority ||| Prioridade
		Profile ||| Perfil
		Ambient light ||| Luz ambiente
		Water ||| Água
		Log level ||| Nível de log
		Auto-Save ||| Salvamento automático
		Install backs up your saves to saves.old first. Re-Save brings back the saves from before Install. ||| Instalar primeiro faz backup dos seus saves em saves.old. Restaurar saves traz de volta os saves de antes de Instalar.
		VIctory Based Runners ||| Runners baseados no VIctory
		Custom Runner 1: GitHub URL ||| Runner personalizado 1: URL do GitHub
		Custom Runner 2: GitHub URL ||| Runner personalizado 2: URL do GitHub
		Custom Runner 3: GitHub URL ||| Runner personalizado 3: URL do GitHub
		Name ||| Nome
		Value ||| Valor
		Launcher ||| Launcher
		Game Setup ||| Configuração do jogo
		Launch Options ||| Opções de inicialização
		Runner ||| Runner
		Extra arguments ||| Argumentos extras
		Environment variables ||| Variáveis de ambiente
		No environment variables yet. ||| Ainda não há variáveis de ambiente.
		+ Add Variable ||| + Adicionar variável
		Paste ||| Colar
		Copy ||| Copiar
		Remove All ||| Remover todas
		Cool Start ||| Inicialização a frio
		Runners folder ||| Pasta de runners
		Cache folder ||| Pasta de cache
		Caches ||| Caches
		Pipeline cache ||| Cache de pipelines
		Darner cache ||| Cache do Darner
		Original CNF cache ||| Cache do CNF original
		Larpcity (Community) cache ||| Cache do Larpcity (comunidade)
		Larp-AMD cache ||| Cache do Larp-AMD
		Options ||| Opções
		Use Recommended Settings ||| Usar configurações recomendadas
		Rename ||| Renomear
		Remove ||| Remover
		""";
	/// <summary>
	/// Persian rows are stored in logical order. Left-to-right runs inside them, such as {0}, file
	/// names, 'Series S' or '-&gt;', are placed by the Unicode bidirectional algorithm when drawn.
	/// Where such a run ends up on screen depends on the text direction of the control showing it.
	/// For example, '{0} is not downloaded yet. Press Update.' starts with {0} in logical order.
	/// The Persian digit '۳' is used in 'Top 3 avg', while '1080p', '4K' and '30 fps' keep ASCII
	/// digits. 'MB' becomes the word 'مگابایت'.
	/// </summary>
	internal const string FaData = """
		# Navigation and captions
		Home ||| خانه
		Launch ||| اجرا
		Saves ||| ذخیره‌ها
		Mods ||| مادها
		Release Notes ||| یادداشت‌های انتشار
		Port Status ||| وضعیت پورت‌ها
		Settings ||| تنظیمات
		Language ||| زبان
		Install ||| نصب
		Install / Update ||| نصب / به‌روزرسانی
		⚙  Build ||| ⚙  ساخت
		Build ||| ساخت
		Update Source ||| به‌روزرسانی سورس
		Update ||| به‌روزرسانی
		Install last ||| نصب آخرین نسخه
		Install old ||| نصب نسخهٔ قدیمی
		Check ||| بررسی
		Check for updates ||| بررسی به‌روزرسانی
		Play ||| بازی
		Stop ||| توقف
		Send ||| ارسال
		Open ||| باز کردن
		Refresh ||| تازه‌سازی
		Clear ||| پاک کردن
		Delete ||| حذف
		Save ||| ذخیره
		Browse... ||| مرور...
		Reset ||| بازنشانی
		Releases ||| انتشارها
		Change Settings ||| تغییر تنظیمات
		Game Folder ||| پوشهٔ بازی
		Game Exe ||| فایل exe بازی
		Custom Runners ||| رانرهای سفارشی
		Runners ||| رانرها
		Storage ||| فضای ذخیره‌سازی
		Close ||| بستن
		Cancel ||| انصراف
		OK ||| تأیید
		Error ||| خطا
		Open folder ||| باز کردن پوشه
		Update Now ||| اکنون به‌روزرسانی کن
		Open Release ||| باز کردن انتشار
		■  Stop Game ||| ■  توقف بازی
		▶  Launch Game ||| ▶  اجرای بازی
		Auto Update: ON ||| به‌روزرسانی خودکار: روشن
		Auto Update: OFF ||| به‌روزرسانی خودکار: خاموش
		Discord RPC: ON ||| Discord RPC: روشن
		Discord RPC: OFF ||| Discord RPC: خاموش
		Show Pre-launch Tips: ON ||| نکته‌های پیش از اجرا: روشن
		Show Pre-launch Tips: OFF ||| نکته‌های پیش از اجرا: خاموش
		Review Before Build: ON ||| بازبینی پیش از ساخت: روشن
		Review Before Build: OFF ||| بازبینی پیش از ساخت: خاموش
		(installed) ||| (نصب‌شده)
		(experimental) ||| (آزمایشی)
		{0}  (installed) ||| {0}  (نصب‌شده)
		{0}  (experimental) ||| {0}  (آزمایشی)
		{0}  (newest) ||| {0}  (جدیدترین)
		# Key bindings window
		Key bindings ||| کلیدهای میان‌بر
		Mouse and keyboard ||| ماوس و کیبورد
		Sensitivity ||| حساسیت
		Move up ||| حرکت به بالا
		Move down ||| حرکت به پایین
		Move left ||| حرکت به چپ
		Move right ||| حرکت به راست
		Right trigger (RT) ||| ماشه راست (RT)
		Left trigger (LT) ||| ماشه چپ (LT)
		Left bumper (LB) ||| دکمهٔ شانهٔ چپ (LB)
		Right bumper (RB) ||| دکمهٔ شانهٔ راست (RB)
		Left stick click (LS) ||| فشردن استیک چپ (LS)
		Right stick click (RS) ||| فشردن استیک راست (RS)
		Menu ||| منو
		View ||| نما
		D-pad up ||| جهت‌نما بالا
		D-pad down ||| جهت‌نما پایین
		D-pad left ||| جهت‌نما چپ
		D-pad right ||| جهت‌نما راست
		Turn on "Mouse and keyboard" and save. In the game, press F1 > Key bindings (mouse and keyboard) to change the keys. They are saved in bindings.ini in {0}. ||| «ماوس و کیبورد» را روشن و ذخیره کنید. در بازی F1 > کلیدهای میان‌بر (ماوس و کیبورد) را بزنید تا کلیدها را تغییر دهید. آن‌ها در bindings.ini در {0} ذخیره می‌شوند.
		# Combo items
		Off ||| خاموش
		On ||| روشن
		Auto ||| خودکار
		Default ||| پیش‌فرض
		Full ||| کامل
		Half ||| نصف
		No cap ||| بدون محدودیت
		On + Boost ||| روشن + Boost
		Preset {0} ||| پیش‌تنظیم {0}
		Quality ||| کیفیت
		Balanced ||| متعادل
		Performance ||| کارایی
		Ultra Performance ||| کارایی فوق‌العاده
		Normal ||| عادی
		Above normal ||| بالاتر از عادی
		High ||| بالا
		1080p class: Series S (lightest) ||| کلاس 1080p: Series S (سبک‌ترین)
		1440p: Series X (tested) ||| 1440p: Series X (آزموده)
		4K: Series X profile ||| 4K: پروفایل Series X
		Fullscreen (borderless) ||| تمام‌صفحه (بدون حاشیه)
		Borderless window ||| پنجرهٔ بدون حاشیه
		Window with a title bar ||| پنجره با نوار عنوان
		30 fps (the title's own) ||| 30 fps (مقدار خود بازی)
		60 fps (experimental) ||| 60 fps (آزمایشی)
		Detail on demand ||| جزئیات در صورت نیاز
		All detail loaded ||| همهٔ جزئیات بارگذاری‌شده
		Profile {n0} ||| پروفایل {n0}
		# File and folder pickers
		Select the game folder ||| پوشهٔ بازی را انتخاب کنید
		Select the game exe (Game.exe) ||| فایل exe بازی را انتخاب کنید (Game.exe)
		Game executable (*.exe) ||| فایل اجرایی بازی (*.exe)
		All files ||| همهٔ فایل‌ها
		Choose the folder with your game files and exe ||| پوشه‌ای را که فایل‌های بازی و exe در آن است انتخاب کنید
		Choose the {0} you added yourself ||| {0} را که خودتان اضافه کرده‌اید انتخاب کنید
		Game exe (game_scarlett_master.exe) ||| فایل exe بازی (game_scarlett_master.exe)
		Streamline folder (bin\x64) ||| پوشهٔ Streamline (bin\x64)
		# Dialogs
		Before you launch ||| پیش از اجرا
		Don't show this again ||| دیگر نشان داده نشود
		Before the game starts: ||| پیش از شروع بازی:
		• The Pipeline option no longer exists. The game already collects its cache while you play. By the second or third time you play, the pipelines are built. ||| • گزینهٔ Pipeline دیگر وجود ندارد. بازی خودش هنگام بازی کش را جمع می‌کند. تا بار دوم یا سوم بازی، پایپ‌لاین‌ها ساخته می‌شوند.
		• The Xbox Series S / X option does not work with some runners. If you get a black screen or a crash, try the other Xbox Series version. ||| • گزینهٔ Xbox Series S / X با برخی رانرها کار نمی‌کند. اگر صفحه سیاه شد یا بازی کرش کرد، نسخهٔ دیگر Xbox Series را امتحان کنید.
		• Using each runner's recommended settings is advised. You can see the recommended settings and what they do in Settings. ||| • استفاده از تنظیمات پیشنهادی هر رانر توصیه می‌شود. تنظیمات پیشنهادی و کارشان را در تنظیمات می‌بینید.
		Install an older version ||| نصب نسخهٔ قدیمی‌تر
		Choose a release of {0} to download: ||| یک انتشار از {0} را برای دانلود انتخاب کنید:
		Choose a {0} release to download: ||| یک انتشار از {0} را برای دانلود انتخاب کنید:
		Choose a {0} version to download: ||| یک نسخه از {0} را برای دانلود انتخاب کنید:
		No releases with a {0} were found. ||| هیچ انتشاری با {0} پیدا نشد.
		Rename runner ||| تغییر نام رانر
		Name for this Custom Runner: ||| نام این رانر سفارشی:
		Move CNF folder ||| انتقال پوشهٔ CNF
		Preparing the move... ||| در حال آماده‌سازی انتقال...
		Moving CNF-Larp: {0}% ({1} of {2}) ||| در حال انتقال CNF-Larp: {0}% ({1} از {2})
		Re-Save ||| بازگردانی ذخیره‌ها
		Which runner's saves do you want to bring back? ||| ذخیره‌های کدام رانر را می‌خواهید برگردانید؟
		All ({0}) ||| همه ({0})
		# Status lines
		Working... ||| در حال انجام...
		Running... ||| در حال اجرا...
		Stopped. ||| متوقف شد.
		Checking... ||| در حال بررسی...
		Checking for updates... ||| در حال بررسی به‌روزرسانی...
		Loading... ||| در حال بارگذاری...
		Loading releases... ||| در حال بارگذاری انتشارها...
		Unpacking... ||| در حال باز کردن فشرده...
		Updated ||| به‌روز شد
		Updated: {0} ||| به‌روز شد: {0}
		Failed to load: {0} ||| بارگذاری ناموفق بود: {0}
		Top 3 avg: {0}% · Reached: {1} ||| میانگین ۳ برتر: {0}% · رسیده: {1}
		Please select a runner ||| لطفاً یک رانر انتخاب کنید
		Not installed ||| نصب نشده
		Downloaded, not built ||| دانلود شده، ساخته نشده
		Git is unavailable ||| Git در دسترس نیست
		Up to date ||| به‌روز است
		Up to date. ||| به‌روز است.
		New update available ||| به‌روزرسانی جدید موجود است
		Source newer than build ||| سورس جدیدتر از ساخت است
		Could not check for updates ||| بررسی به‌روزرسانی ممکن نشد
		unknown ||| نامعلوم
		Emulator version: - ||| نسخهٔ شبیه‌ساز: -
		Emulator version: not installed ||| نسخهٔ شبیه‌ساز: نصب نشده
		Emulator version: {0} ||| نسخهٔ شبیه‌ساز: {0}
		Source: {0} · not built yet ||| سورس: {0} · هنوز ساخته نشده
		Source: {0} · built: {1} ||| سورس: {0} · ساخت: {1}
		Green: Runner is installed and up to date. ||| سبز: رانر نصب شده و به‌روز است.
		Red: Runner repository was deleted or is no longer working. ||| قرمز: مخزن رانر حذف شده یا دیگر کار نمی‌کند.
		Yellow: New source upstream (Update Source), or downloaded but not built yet (Build). ||| زرد: سورس جدید موجود است (به‌روزرسانی سورس)، یا دانلود شده ولی هنوز ساخته نشده (ساخت).
		Yellow: Runner is installed, but an update is available. ||| زرد: رانر نصب شده، اما به‌روزرسانی موجود است.
		Black: Runner is not built yet. ||| سیاه: رانر هنوز ساخته نشده.
		Black: Runner is not installed yet. ||| سیاه: رانر هنوز نصب نشده.
		Not installed yet. Click Install. ||| هنوز نصب نشده. روی نصب کلیک کنید.
		Installed (manual install). ||| نصب شده (نصب دستی).
		Installed: {0}. Update available: {1}. ||| نصب شده: {0}. به‌روزرسانی موجود: {1}.
		Installed: {0} (up to date). ||| نصب شده: {0} (به‌روز).
		Installed: {0} (release {1}) ||| نصب شده: {0} (انتشار {1})
		Installed: {0} ||| نصب شده: {0}
		Installed in {0} (release {1}) ||| نصب شده در {0} (انتشار {1})
		Installed in {0} ||| نصب شده در {0}
		Not installed for any runner. ||| برای هیچ رانری نصب نشده.
		Installed for: {0} ||| نصب شده برای: {0}
		Update available: {0} (current: {1}). ||| به‌روزرسانی موجود: {0} (فعلی: {1}).
		Update available: {0} ||| به‌روزرسانی موجود: {0}
		Latest version: {0} ||| آخرین نسخه: {0}
		Latest release: {0}. Click Install to download it. ||| آخرین انتشار: {0}. برای دانلود روی نصب کلیک کنید.
		Latest release: {0} (current: {1}). ||| آخرین انتشار: {0} (فعلی: {1}).
		Up to date (release {0}). ||| به‌روز است (انتشار {0}).
		Up to date ({0}). ||| به‌روز است ({0}).
		You are up to date ({0}). ||| نسخهٔ شما به‌روز است ({0}).
		No releases published yet (current: {0}). ||| هنوز انتشاری منتشر نشده (فعلی: {0}).
		A new release is available ({0} -> {1}). Click Install to update. ||| انتشار جدیدی موجود است ({0} -> {1}). برای به‌روزرسانی روی نصب کلیک کنید.
		An update is available ({0} -> {1}). Click Install to update. ||| به‌روزرسانی موجود است ({0} -> {1}). برای به‌روزرسانی روی نصب کلیک کنید.
		A new release is available ({0}). Press Update. ||| انتشار جدیدی موجود است ({0}). به‌روزرسانی را بزنید.
		A new release is available. Press Update. ||| انتشار جدیدی موجود است. به‌روزرسانی را بزنید.
		{0} is not downloaded yet. Press Update. ||| {0} هنوز دانلود نشده. به‌روزرسانی را بزنید.
		Not installed yet. Press Update to download it, then Build. ||| هنوز نصب نشده. برای دانلود به‌روزرسانی و سپس ساخت را بزنید.
		This Custom Runner has no GitHub URL yet. Use the gear > Change Settings. ||| این رانر سفارشی هنوز نشانی GitHub ندارد. از چرخ‌دنده > تغییر تنظیمات استفاده کنید.
		Could not read the latest release. ||| خواندن آخرین انتشار ممکن نشد.
		Could not check (offline?). ||| بررسی ممکن نشد (آفلاین؟).
		Could not check (offline or git missing). ||| بررسی ممکن نشد (آفلاین یا نبود git).
		Could not check: {0} ||| بررسی ممکن نشد: {0}
		Could not check for updates: {0} ||| بررسی به‌روزرسانی ممکن نشد: {0}
		Downloading darner.exe... ||| در حال دانلود darner.exe...
		Downloading darner.exe... {n0}% ||| در حال دانلود darner.exe... {n0}%
		Downloading darner.exe... {n0} MB ||| در حال دانلود darner.exe... {n0} مگابایت
		Downloading victory.exe... ||| در حال دانلود victory.exe...
		Downloading FoxHound... ||| در حال دانلود FoxHound...
		Downloading larp.zip... ||| در حال دانلود larp.zip...
		Install failed: {0} ||| نصب ناموفق بود: {0}
		ERROR: {0} ||| خطا: {0}
		victory.exe exited with code {0}. ||| victory.exe با کد {0} بسته شد.
		Could not load the {0} releases: {1} ||| بارگذاری انتشارهای {0} ممکن نشد: {1}
		Could not read the {0} release page: {1} ||| خواندن صفحهٔ انتشار {0} ممکن نشد: {1}
		Please continue from the log below. ||| لطفاً از گزارش پایین ادامه دهید.
		Input: {0} ||| ورودی: {0}
		Output: {0} ||| خروجی: {0}
		Loaded from {0} ||| بارگذاری از {0}
		# Launcher update
		Downloading update... ||| در حال دانلود به‌روزرسانی...
		Downloading update... {n0}% ||| در حال دانلود به‌روزرسانی... {n0}%
		Checking the download... ||| در حال بررسی دانلود...
		Extracting update... ||| در حال استخراج به‌روزرسانی...
		Installing update... ||| در حال نصب به‌روزرسانی...
		Restarting launcher... ||| در حال راه‌اندازی دوبارهٔ لانچر...
		Update {0} found, but its download is not ready yet. ||| به‌روزرسانی {0} پیدا شد، اما دانلود آن هنوز آماده نیست.
		Updating to {0}... the launcher restarts by itself. ||| در حال به‌روزرسانی به {0}... لانچر خودش دوباره راه می‌افتد.
		Updating to {0}: {1} ||| در حال به‌روزرسانی به {0}: {1}
		Update failed: {0} ||| به‌روزرسانی ناموفق بود: {0}
		Auto Update failed: {0} ||| به‌روزرسانی خودکار ناموفق بود: {0}
		# Save and settings
		Saved. Applies at the next start of darner.exe. ||| ذخیره شد. در اجرای بعدی darner.exe اعمال می‌شود.
		Saved. FoxHound uses them the next time it starts. ||| ذخیره شد. FoxHound دفعهٔ بعد که اجرا شود از آن‌ها استفاده می‌کند.
		Run Foxhound.exe once first: the settings file is created then. ||| ابتدا یک بار Foxhound.exe را اجرا کنید: فایل تنظیمات آن موقع ساخته می‌شود.
		Could not save: {0} ||| ذخیره ممکن نشد: {0}
		Changes are written to {0} at once. Some take effect at the next start. ||| تغییرات بی‌درنگ در {0} نوشته می‌شوند. برخی در اجرای بعدی اثر می‌کنند.
		{0} = {1} written to settings.ini. ||| {0} = {1} در settings.ini نوشته شد.
		Not written: {0} ||| نوشته نشد: {0}
		Not found yet. Start CNF once so its data\TITLE_ID\saves folder is created, then press Refresh. ||| هنوز پیدا نشده. CNF را یک بار اجرا کنید تا پوشهٔ data\TITLE_ID\saves ساخته شود، سپس تازه‌سازی را بزنید.
		No save folder yet. Install the Darner runner and run the game once; the folder is created automatically. ||| هنوز پوشهٔ ذخیره‌ای نیست. رانر Darner را نصب کنید و بازی را یک بار اجرا کنید؛ پوشه خودکار ساخته می‌شود.
		No save folder yet. Run a Victory-based runner once; the folder is created automatically. ||| هنوز پوشهٔ ذخیره‌ای نیست. یک رانر مبتنی بر Victory را یک بار اجرا کنید؛ پوشه خودکار ساخته می‌شود.
		There is no saves.old backup to bring back yet. A backup is made the first time you press Install. ||| هنوز پشتیبان saves.old برای بازگردانی نیست. پشتیبان نخستین باری که نصب را بزنید ساخته می‌شود.
		Re-Save brings back the saves from before Install for: {0}. The current saves folder is deleted. Continue? ||| بازگردانی، ذخیره‌های پیش از نصب را برمی‌گرداند برای: {0}. پوشهٔ ذخیرهٔ فعلی حذف می‌شود. ادامه می‌دهید؟
		Re-Saved: {0}. ||| ذخیره‌ها بازگردانده شد: {0}.
		Re-Save failed: {0} ||| بازگردانی ناموفق بود: {0}
		Saved. No launch options. It starts normally. ||| ذخیره شد. گزینهٔ اجرایی ندارد. عادی اجرا می‌شود.
		Saved. {n0} variable(s), arguments: {1} ||| ذخیره شد. {n0} متغیر، آرگومان‌ها: {1}
		Saved. {n0} variable(s) ||| ذخیره شد. {n0} متغیر
		{0} {n1} row(s) skipped. {2} ||| {0} {n1} ردیف رد شد. {2}
		{0} Skipped {n1} line(s). {2} ||| {0} {n1} خط رد شد. {2}
		Row {n0}: {1} ||| ردیف {n0}: {1}
		Add a name. ||| یک نام وارد کنید.
		A name cannot contain =. ||| نام نمی‌تواند = داشته باشد.
		This name is already in a row above. ||| این نام در ردیفی بالاتر هست.
		Not saved: {0} ||| ذخیره نشد: {0}
		Nothing to paste: copy lines like NAME=value first. ||| چیزی برای چسباندن نیست: ابتدا خط‌هایی مثل NAME=value را کپی کنید.
		Nothing to copy yet. ||| هنوز چیزی برای کپی نیست.
		Copied {n0} variable(s) to the clipboard. ||| {n0} متغیر در کلیپ‌بورد کپی شد.
		Could not copy: {0} ||| کپی ممکن نشد: {0}
		Remove all variables ||| حذف همهٔ متغیرها
		Remove all {n0} environment variable(s) for {1}? ||| همهٔ {n0} متغیر محیطی {1} حذف شوند؟
		No runners are installed yet. Install one on the Launch page first. ||| هنوز هیچ رانری نصب نشده. ابتدا یکی را در صفحهٔ اجرا نصب کنید.
		No GitHub URL set yet. Set it in Custom Runners above. ||| هنوز نشانی GitHub تنظیم نشده. آن را در رانرهای سفارشی در بالا تنظیم کنید.
		No GitHub URL is set for this runner yet. ||| برای این رانر هنوز نشانی GitHub تنظیم نشده.
		# Message boxes
		Stop the game before deleting {0}. ||| پیش از حذف {0} بازی را متوقف کنید.
		There is no {0} to delete yet. Install the runner first. ||| هنوز {0} برای حذف نیست. ابتدا رانر را نصب کنید.
		There is nothing to delete yet. Install the runner first. ||| هنوز چیزی برای حذف نیست. ابتدا رانر را نصب کنید.
		Wait until {0} has finished. ||| صبر کنید تا {0} تمام شود.
		The file must be {0}. ||| فایل باید {0} باشد.
		Could not delete {0}: {1} ||| حذف {0} ممکن نشد: {1}
		Install darner.exe first (Install last or Install old). ||| ابتدا darner.exe را نصب کنید (نصب آخرین نسخه یا نصب نسخهٔ قدیمی).
		Set the Game Folder in Settings first. victory.exe is downloaded into it. ||| ابتدا پوشهٔ بازی را در تنظیمات تعیین کنید. victory.exe در آن دانلود می‌شود.
		{0} is not in the CNF folder. Install CNF again. ||| {0} در پوشهٔ CNF نیست. CNF را دوباره نصب کنید.
		Could not start {0}: {1} ||| اجرای {0} ممکن نشد: {1}
		Could not open the file: {0} ||| باز کردن فایل ممکن نشد: {0}
		Could not open the folder: {0} ||| باز کردن پوشه ممکن نشد: {0}
		Could not open browser: {0} ||| باز کردن مرورگر ممکن نشد: {0}
		Failed to delete {0}: {1} ||| حذف {0} ناموفق بود: {1}
		Delete {0}? Its whole folder is removed, including everything saved in it. ||| {0} حذف شود؟ کل پوشهٔ آن، همراه با هر چه در آن ذخیره شده، پاک می‌شود.
		Delete everything in the mods folder of {0}? ||| همه‌چیز در پوشهٔ مادهای {0} حذف شود؟
		Some files could not be deleted: ||| برخی فایل‌ها حذف نشدند:
		Could not move CNF-Larp: {0} ||| انتقال CNF-Larp ممکن نشد: {0}
		CNF-Larp was moved to: {0} ||| CNF-Larp منتقل شد به: {0}
		# Layout captions
		Update available ||| به‌روزرسانی موجود است
		Minimize ||| کوچک کردن
		Maximize ||| بزرگ کردن
		Status colors ||| رنگ‌های وضعیت
		GPU: AMD ||| کارت گرافیک: AMD
		GPU: NVIDIA ||| کارت گرافیک: NVIDIA
		Console: Series S ||| کنسول: Series S
		Console: Series X ||| کنسول: Series X
		Game Folder and Game Exe are not selected. Please select them in Settings. ||| پوشهٔ بازی و فایل exe بازی انتخاب نشده‌اند. لطفاً آن‌ها را در تنظیمات انتخاب کنید.
		Set up a runner to play it from here. ||| یک رانر را تنظیم کنید تا از همین‌جا بازی کنید.
		One-Click Play ||| بازی با یک کلیک
		New Setup ||| پیکربندی جدید
		Delete Setup ||| حذف پیکربندی
		▶  Play ||| ▶  بازی
		Play Series S ||| بازی با Series S
		Play Series X ||| بازی با Series X
		Nothing is set up yet. Click Setup to choose what this button plays. ||| هنوز چیزی تنظیم نشده است. برای انتخاب اینکه این دکمه چه چیزی را اجرا کند، روی پیکربندی کلیک کنید.
		Setup ||| پیکربندی
		☕  Support the Launcher ||| ☕  حمایت از لانچر
		Change folder ||| تغییر پوشه
		Check a manually added darner.exe ||| بررسی darner.exe که دستی اضافه شده
		Delete darner.exe ||| حذف darner.exe
		Delete everything ||| حذف همه‌چیز
		Frame generation type ||| نوع تولید فریم
		Frame generation ||| تولید فریم
		Console ||| کنسول
		Input (Series X) ||| ورودی (Series X)
		Render size (Series S) ||| اندازهٔ رندر (Series S)
		Output (Series X) ||| خروجی (Series X)
		Aspect ratio ||| نسبت تصویر
		Output (Series S) ||| خروجی (Series S)
		DLSS mode ||| حالت DLSS
		DLSS model ||| مدل DLSS
		Texture quality ||| کیفیت بافت‌ها
		FPS limit ||| محدودیت FPS
		MFG unlocker (a mod) ||| بازکنندهٔ قفل MFG (یک ماد)
		Stats panel ||| پنل آمار
		Fullscreen ||| تمام‌صفحه
		Other Settings ||| تنظیمات دیگر
		Frame-rate line ||| خط نرخ فریم
		Capture the mouse ||| قفل کردن ماوس در بازی
		Save Settings ||| ذخیرهٔ تنظیمات
		darner-settings.txt does not exist yet. Start Darner once: the game creates it. ||| darner-settings.txt هنوز وجود ندارد. Darner را یک بار اجرا کنید: بازی آن را می‌سازد.
		Get DLSS ||| دریافت DLSS
		Get FSR ||| دریافت FSR
		Open darner-settings.txt ||| باز کردن darner-settings.txt
		Darner Settings ||| تنظیمات Darner
		Preload Shaders ||| پیش‌بارگذاری شیدرها
		Report ||| گزارش
		Leader ||| پیشتاز
		Check a manually added victory.exe ||| بررسی victory.exe که دستی اضافه شده
		Delete victory.exe ||| حذف victory.exe
		Original CNF ||| CNF اصلی
		larp.zip from the CNF release page. ||| larp.zip از صفحهٔ انتشار CNF.
		Larpcity (Community) ||| Larpcity (جامعه)
		The nvidia-FULL or amd-FULL community build. ||| نسخهٔ جامعه‌ای nvidia-FULL یا amd-FULL.
		The zip release of the AMD build. ||| انتشار zip نسخهٔ AMD.
		Choose the CNF folder ||| انتخاب پوشهٔ CNF
		Move the CNF folder ||| جابه‌جا کردن پوشهٔ CNF
		Use the default folder ||| استفاده از پوشهٔ پیش‌فرض
		The original CNF keeps its folder name: CNF-Larp. ||| CNF اصلی نام پوشهٔ خود را نگه می‌دارد: CNF-Larp.
		Picture Settings ||| تنظیمات تصویر
		Other Settings (untested) ||| تنظیمات دیگر (آزموده‌نشده)
		Choose a CNF build. ||| یک نسخهٔ CNF انتخاب کنید.
		Open FoxHound ||| باز کردن FoxHound
		FoxHound Settings ||| تنظیمات FoxHound
		Resolution ||| وضوح تصویر
		Display ||| حالت نمایش
		Textures ||| بافت‌ها
		Priority ||| اولویت
		Profile ||| پروفایل
		Ambient light ||| نور محیط
		Water ||| آب
		Log level ||| سطح لاگ
		Auto-Save ||| ذخیرهٔ خودکار
		Install backs up your saves to saves.old first. Re-Save brings back the saves from before Install. ||| نصب ابتدا از ذخیره‌های شما در saves.old نسخهٔ پشتیبان می‌گیرد. بازگردانی ذخیره‌ها، ذخیره‌های پیش از نصب را برمی‌گرداند.
		VIctory Based Runners ||| رانرهای مبتنی بر VIctory
		Custom Runner 1: GitHub URL ||| رانر سفارشی 1: نشانی GitHub
		Custom Runner 2: GitHub URL ||| رانر سفارشی 2: نشانی GitHub
		Custom Runner 3: GitHub URL ||| رانر سفارشی 3: نشانی GitHub
		Name ||| نام
		Value ||| مقدار
		Launcher ||| لانچر
		Game Setup ||| پیکربندی بازی
		Launch Options ||| گزینه‌های اجرا
		Runner ||| رانر
		Extra arguments ||| آرگومان‌های اضافی
		Environment variables ||| متغیرهای محیطی
		No environment variables yet. ||| هنوز متغیر محیطی‌ای وجود ندارد.
		+ Add Variable ||| + افزودن متغیر
		Paste ||| جای‌گذاری
		Copy ||| کپی
		Remove All ||| حذف همه
		Cool Start ||| شروع سرد
		Runners folder ||| پوشهٔ رانرها
		Cache folder ||| پوشهٔ کش
		Caches ||| کش‌ها
		Pipeline cache ||| کش پایپ‌لاین
		Darner cache ||| کش Darner
		Original CNF cache ||| کش CNF اصلی
		Larpcity (Community) cache ||| کش Larpcity (جامعه)
		Larp-AMD cache ||| کش Larp-AMD
		Options ||| گزینه‌ها
		Use Recommended Settings ||| استفاده از تنظیمات پیشنهادی
		Rename ||| تغییر نام
		Remove ||| برداشتن
		""";
	/// <summary>
	/// The one Chinese table declared here, alongside the two Chinese codes. Translations use
	/// full-width punctuation, '：', '（ ）' and '“ ”', with no space after the colon. 'Installed:
	/// {0}' becomes '已安装：{0}', so {0} as 1.2 fills to '已安装：1.2'. The '{0}  (installed)' rows keep
	/// the two ASCII spaces before the full-width bracket. Some placeholders move inside the
	/// sentence: 'Row {n0}: {1}' becomes '第 {n0} 行：{1}', giving '第 3 行：…' when {n0} is 3. The table
	/// ends the class, whose closing brace follows the delimiter.
	/// </summary>
	internal const string ZhData = """
		# Navigation and captions
		Home ||| 主页
		Launch ||| 启动
		Saves ||| 存档
		Mods ||| 模组
		Release Notes ||| 更新说明
		Port Status ||| 移植状态
		Settings ||| 设置
		Language ||| 语言
		Install ||| 安装
		Install / Update ||| 安装 / 更新
		⚙  Build ||| ⚙  构建
		Build ||| 构建
		Update Source ||| 更新源码
		Update ||| 更新
		Install last ||| 安装最新版
		Install old ||| 安装旧版
		Check ||| 检查
		Check for updates ||| 检查更新
		Play ||| 开始游戏
		Stop ||| 停止
		Send ||| 发送
		Open ||| 打开
		Refresh ||| 刷新
		Clear ||| 清空
		Delete ||| 删除
		Save ||| 保存
		Browse... ||| 浏览...
		Reset ||| 重置
		Releases ||| 发布版本
		Change Settings ||| 更改设置
		Game Folder ||| 游戏文件夹
		Game Exe ||| 游戏 exe
		Custom Runners ||| 自定义运行器
		Runners ||| 运行器
		Storage ||| 存储
		Close ||| 关闭
		Cancel ||| 取消
		OK ||| 确定
		Error ||| 错误
		Open folder ||| 打开文件夹
		Update Now ||| 立即更新
		Open Release ||| 打开发布页
		■  Stop Game ||| ■  停止游戏
		▶  Launch Game ||| ▶  启动游戏
		Auto Update: ON ||| 自动更新：开
		Auto Update: OFF ||| 自动更新：关
		Discord RPC: ON ||| Discord RPC：开
		Discord RPC: OFF ||| Discord RPC：关
		Show Pre-launch Tips: ON ||| 启动前提示：开
		Show Pre-launch Tips: OFF ||| 启动前提示：关
		Review Before Build: ON ||| 构建前审查：开
		Review Before Build: OFF ||| 构建前审查：关
		(installed) ||| （已安装）
		(experimental) ||| （实验性）
		{0}  (installed) ||| {0}  （已安装）
		{0}  (experimental) ||| {0}  （实验性）
		{0}  (newest) ||| {0}  （最新）
		# Key bindings window
		Key bindings ||| 按键绑定
		Mouse and keyboard ||| 鼠标和键盘
		Sensitivity ||| 灵敏度
		Move up ||| 向上移动
		Move down ||| 向下移动
		Move left ||| 向左移动
		Move right ||| 向右移动
		Right trigger (RT) ||| 右扳机 (RT)
		Left trigger (LT) ||| 左扳机 (LT)
		Left bumper (LB) ||| 左肩键 (LB)
		Right bumper (RB) ||| 右肩键 (RB)
		Left stick click (LS) ||| 按下左摇杆 (LS)
		Right stick click (RS) ||| 按下右摇杆 (RS)
		Menu ||| 菜单
		View ||| 视图
		D-pad up ||| 方向键上
		D-pad down ||| 方向键下
		D-pad left ||| 方向键左
		D-pad right ||| 方向键右
		Turn on "Mouse and keyboard" and save. In the game, press F1 > Key bindings (mouse and keyboard) to change the keys. They are saved in bindings.ini in {0}. ||| 开启“鼠标和键盘”并保存。在游戏中按 F1 > 按键绑定（鼠标和键盘）即可更改按键。按键保存在 {0} 中的 bindings.ini。
		# Combo items
		Off ||| 关
		On ||| 开
		Auto ||| 自动
		Default ||| 默认
		Full ||| 完整
		Half ||| 一半
		No cap ||| 不限制
		On + Boost ||| 开 + Boost
		Preset {0} ||| 预设 {0}
		Quality ||| 质量
		Balanced ||| 平衡
		Performance ||| 性能
		Ultra Performance ||| 超级性能
		Normal ||| 正常
		Above normal ||| 高于正常
		High ||| 高
		1080p class: Series S (lightest) ||| 1080p 级：Series S（最轻量）
		1440p: Series X (tested) ||| 1440p：Series X（已测试）
		4K: Series X profile ||| 4K：Series X 配置
		Fullscreen (borderless) ||| 全屏（无边框）
		Borderless window ||| 无边框窗口
		Window with a title bar ||| 带标题栏的窗口
		30 fps (the title's own) ||| 30 fps（游戏原生）
		60 fps (experimental) ||| 60 fps（实验性）
		Detail on demand ||| 按需加载细节
		All detail loaded ||| 加载全部细节
		Profile {n0} ||| 配置 {n0}
		# File and folder pickers
		Select the game folder ||| 选择游戏文件夹
		Select the game exe (Game.exe) ||| 选择游戏 exe (Game.exe)
		Game executable (*.exe) ||| 游戏可执行文件 (*.exe)
		All files ||| 所有文件
		Choose the folder with your game files and exe ||| 选择包含游戏文件和 exe 的文件夹
		Choose the {0} you added yourself ||| 选择你自行添加的 {0}
		Game exe (game_scarlett_master.exe) ||| 游戏 exe (game_scarlett_master.exe)
		Streamline folder (bin\x64) ||| Streamline 文件夹 (bin\x64)
		# Dialogs
		Before you launch ||| 启动前
		Don't show this again ||| 不再显示
		Before the game starts: ||| 游戏开始前：
		• The Pipeline option no longer exists. The game already collects its cache while you play. By the second or third time you play, the pipelines are built. ||| • Pipeline 选项已不存在。游戏会在你游玩时自行收集缓存。玩到第二或第三次时，管线就会构建完成。
		• The Xbox Series S / X option does not work with some runners. If you get a black screen or a crash, try the other Xbox Series version. ||| • Xbox Series S / X 选项对部分运行器无效。如果出现黑屏或崩溃，请尝试另一个 Xbox Series 版本。
		• Using each runner's recommended settings is advised. You can see the recommended settings and what they do in Settings. ||| • 建议使用每个运行器的推荐设置。你可以在“设置”中查看推荐设置及其作用。
		Install an older version ||| 安装旧版本
		Choose a release of {0} to download: ||| 选择要下载的 {0} 发布版本：
		Choose a {0} release to download: ||| 选择要下载的 {0} 发布版本：
		Choose a {0} version to download: ||| 选择要下载的 {0} 版本：
		No releases with a {0} were found. ||| 未找到包含 {0} 的发布版本。
		Rename runner ||| 重命名运行器
		Name for this Custom Runner: ||| 此自定义运行器的名称：
		Move CNF folder ||| 移动 CNF 文件夹
		Preparing the move... ||| 正在准备移动...
		Moving CNF-Larp: {0}% ({1} of {2}) ||| 正在移动 CNF-Larp：{0}%（{1} / {2}）
		Re-Save ||| 恢复存档
		Which runner's saves do you want to bring back? ||| 要恢复哪个运行器的存档？
		All ({0}) ||| 全部（{0}）
		# Status lines
		Working... ||| 处理中...
		Running... ||| 运行中...
		Stopped. ||| 已停止。
		Checking... ||| 检查中...
		Checking for updates... ||| 正在检查更新...
		Loading... ||| 加载中...
		Loading releases... ||| 正在加载发布版本...
		Unpacking... ||| 正在解压...
		Updated ||| 已更新
		Updated: {0} ||| 更新于：{0}
		Failed to load: {0} ||| 加载失败：{0}
		Top 3 avg: {0}% · Reached: {1} ||| 前三平均：{0}% · 已达到：{1}
		Please select a runner ||| 请选择一个运行器
		Not installed ||| 未安装
		Downloaded, not built ||| 已下载，未构建
		Git is unavailable ||| Git 不可用
		Up to date ||| 已是最新
		Up to date. ||| 已是最新。
		New update available ||| 有新的更新
		Source newer than build ||| 源码比构建更新
		Could not check for updates ||| 无法检查更新
		unknown ||| 未知
		Emulator version: - ||| 模拟器版本：-
		Emulator version: not installed ||| 模拟器版本：未安装
		Emulator version: {0} ||| 模拟器版本：{0}
		Source: {0} · not built yet ||| 源码：{0} · 尚未构建
		Source: {0} · built: {1} ||| 源码：{0} · 已构建：{1}
		Green: Runner is installed and up to date. ||| 绿色：运行器已安装且为最新。
		Red: Runner repository was deleted or is no longer working. ||| 红色：运行器仓库已被删除或不再可用。
		Yellow: New source upstream (Update Source), or downloaded but not built yet (Build). ||| 黄色：上游有新源码（更新源码），或已下载但尚未构建（构建）。
		Yellow: Runner is installed, but an update is available. ||| 黄色：运行器已安装，但有可用更新。
		Black: Runner is not built yet. ||| 黑色：运行器尚未构建。
		Black: Runner is not installed yet. ||| 黑色：运行器尚未安装。
		Not installed yet. Click Install. ||| 尚未安装。请点击“安装”。
		Installed (manual install). ||| 已安装（手动安装）。
		Installed: {0}. Update available: {1}. ||| 已安装：{0}。可用更新：{1}。
		Installed: {0} (up to date). ||| 已安装：{0}（最新）。
		Installed: {0} (release {1}) ||| 已安装：{0}（版本 {1}）
		Installed: {0} ||| 已安装：{0}
		Installed in {0} (release {1}) ||| 已安装在 {0}（版本 {1}）
		Installed in {0} ||| 已安装在 {0}
		Not installed for any runner. ||| 未为任何运行器安装。
		Installed for: {0} ||| 已安装到：{0}
		Update available: {0} (current: {1}). ||| 可用更新：{0}（当前：{1}）。
		Update available: {0} ||| 可用更新：{0}
		Latest version: {0} ||| 最新版本：{0}
		Latest release: {0}. Click Install to download it. ||| 最新发布：{0}。点击“安装”进行下载。
		Latest release: {0} (current: {1}). ||| 最新发布：{0}（当前：{1}）。
		Up to date (release {0}). ||| 已是最新（版本 {0}）。
		Up to date ({0}). ||| 已是最新（{0}）。
		You are up to date ({0}). ||| 你已是最新版本（{0}）。
		No releases published yet (current: {0}). ||| 尚无已发布的版本（当前：{0}）。
		A new release is available ({0} -> {1}). Click Install to update. ||| 有新的发布版本（{0} -> {1}）。点击“安装”进行更新。
		An update is available ({0} -> {1}). Click Install to update. ||| 有可用更新（{0} -> {1}）。点击“安装”进行更新。
		A new release is available ({0}). Press Update. ||| 有新的发布版本（{0}）。请按“更新”。
		A new release is available. Press Update. ||| 有新的发布版本。请按“更新”。
		{0} is not downloaded yet. Press Update. ||| {0} 尚未下载。请按“更新”。
		Not installed yet. Press Update to download it, then Build. ||| 尚未安装。请按“更新”下载，然后按“构建”。
		This Custom Runner has no GitHub URL yet. Use the gear > Change Settings. ||| 此自定义运行器还没有 GitHub 地址。请使用齿轮 > 更改设置。
		Could not read the latest release. ||| 无法读取最新发布版本。
		Could not check (offline?). ||| 无法检查（离线？）。
		Could not check (offline or git missing). ||| 无法检查（离线或缺少 git）。
		Could not check: {0} ||| 无法检查：{0}
		Could not check for updates: {0} ||| 无法检查更新：{0}
		Downloading darner.exe... ||| 正在下载 darner.exe...
		Downloading darner.exe... {n0}% ||| 正在下载 darner.exe... {n0}%
		Downloading darner.exe... {n0} MB ||| 正在下载 darner.exe... {n0} MB
		Downloading victory.exe... ||| 正在下载 victory.exe...
		Downloading FoxHound... ||| 正在下载 FoxHound...
		Downloading larp.zip... ||| 正在下载 larp.zip...
		Install failed: {0} ||| 安装失败：{0}
		ERROR: {0} ||| 错误：{0}
		victory.exe exited with code {0}. ||| victory.exe 已退出，代码 {0}。
		Could not load the {0} releases: {1} ||| 无法加载 {0} 的发布版本：{1}
		Could not read the {0} release page: {1} ||| 无法读取 {0} 的发布页面：{1}
		Please continue from the log below. ||| 请在下方日志中继续。
		Input: {0} ||| 输入：{0}
		Output: {0} ||| 输出：{0}
		Loaded from {0} ||| 已从 {0} 加载
		# Launcher update
		Downloading update... ||| 正在下载更新...
		Downloading update... {n0}% ||| 正在下载更新... {n0}%
		Checking the download... ||| 正在校验下载...
		Extracting update... ||| 正在解压更新...
		Installing update... ||| 正在安装更新...
		Restarting launcher... ||| 正在重启启动器...
		Update {0} found, but its download is not ready yet. ||| 发现更新 {0}，但其下载尚未就绪。
		Updating to {0}... the launcher restarts by itself. ||| 正在更新到 {0}... 启动器会自动重启。
		Updating to {0}: {1} ||| 正在更新到 {0}：{1}
		Update failed: {0} ||| 更新失败：{0}
		Auto Update failed: {0} ||| 自动更新失败：{0}
		# Save and settings
		Saved. Applies at the next start of darner.exe. ||| 已保存。将在下次启动 darner.exe 时生效。
		Saved. FoxHound uses them the next time it starts. ||| 已保存。FoxHound 下次启动时会使用这些设置。
		Run Foxhound.exe once first: the settings file is created then. ||| 请先运行一次 Foxhound.exe：届时会创建设置文件。
		Could not save: {0} ||| 无法保存：{0}
		Changes are written to {0} at once. Some take effect at the next start. ||| 更改会立即写入 {0}。部分更改在下次启动时生效。
		{0} = {1} written to settings.ini. ||| {0} = {1} 已写入 settings.ini。
		Not written: {0} ||| 未写入：{0}
		Not found yet. Start CNF once so its data\TITLE_ID\saves folder is created, then press Refresh. ||| 尚未找到。请先启动一次 CNF 以创建其 data\TITLE_ID\saves 文件夹，然后按“刷新”。
		No save folder yet. Install the Darner runner and run the game once; the folder is created automatically. ||| 还没有存档文件夹。请安装 Darner 运行器并运行一次游戏；文件夹会自动创建。
		No save folder yet. Run a Victory-based runner once; the folder is created automatically. ||| 还没有存档文件夹。请运行一次基于 Victory 的运行器；文件夹会自动创建。
		There is no saves.old backup to bring back yet. A backup is made the first time you press Install. ||| 还没有可恢复的 saves.old 备份。首次按下“安装”时会创建备份。
		Re-Save brings back the saves from before Install for: {0}. The current saves folder is deleted. Continue? ||| 恢复存档会找回以下运行器安装前的存档：{0}。当前存档文件夹将被删除。是否继续？
		Re-Saved: {0}. ||| 已恢复存档：{0}。
		Re-Save failed: {0} ||| 恢复存档失败：{0}
		Saved. No launch options. It starts normally. ||| 已保存。无启动选项，将正常启动。
		Saved. {n0} variable(s), arguments: {1} ||| 已保存。{n0} 个变量，参数：{1}
		Saved. {n0} variable(s) ||| 已保存。{n0} 个变量
		{0} {n1} row(s) skipped. {2} ||| {0} 跳过了 {n1} 行。{2}
		{0} Skipped {n1} line(s). {2} ||| {0} 跳过了 {n1} 行。{2}
		Row {n0}: {1} ||| 第 {n0} 行：{1}
		Add a name. ||| 请添加名称。
		A name cannot contain =. ||| 名称不能包含 =。
		This name is already in a row above. ||| 此名称已在上方某行中。
		Not saved: {0} ||| 未保存：{0}
		Nothing to paste: copy lines like NAME=value first. ||| 没有可粘贴的内容：请先复制形如 NAME=value 的行。
		Nothing to copy yet. ||| 还没有可复制的内容。
		Copied {n0} variable(s) to the clipboard. ||| 已将 {n0} 个变量复制到剪贴板。
		Could not copy: {0} ||| 无法复制：{0}
		Remove all variables ||| 移除所有变量
		Remove all {n0} environment variable(s) for {1}? ||| 移除 {1} 的全部 {n0} 个环境变量？
		No runners are installed yet. Install one on the Launch page first. ||| 尚未安装任何运行器。请先在“启动”页面安装一个。
		No GitHub URL set yet. Set it in Custom Runners above. ||| 尚未设置 GitHub 地址。请在上方的“自定义运行器”中设置。
		No GitHub URL is set for this runner yet. ||| 此运行器尚未设置 GitHub 地址。
		# Message boxes
		Stop the game before deleting {0}. ||| 删除 {0} 前请先停止游戏。
		There is no {0} to delete yet. Install the runner first. ||| 还没有可删除的 {0}。请先安装运行器。
		There is nothing to delete yet. Install the runner first. ||| 还没有可删除的内容。请先安装运行器。
		Wait until {0} has finished. ||| 请等待 {0} 完成。
		The file must be {0}. ||| 文件必须是 {0}。
		Could not delete {0}: {1} ||| 无法删除 {0}：{1}
		Install darner.exe first (Install last or Install old). ||| 请先安装 darner.exe（安装最新版或安装旧版）。
		Set the Game Folder in Settings first. victory.exe is downloaded into it. ||| 请先在设置中指定游戏文件夹。victory.exe 会下载到其中。
		{0} is not in the CNF folder. Install CNF again. ||| CNF 文件夹中没有 {0}。请重新安装 CNF。
		Could not start {0}: {1} ||| 无法启动 {0}：{1}
		Could not open the file: {0} ||| 无法打开文件：{0}
		Could not open the folder: {0} ||| 无法打开文件夹：{0}
		Could not open browser: {0} ||| 无法打开浏览器：{0}
		Failed to delete {0}: {1} ||| 删除 {0} 失败：{1}
		Delete {0}? Its whole folder is removed, including everything saved in it. ||| 删除 {0}？其整个文件夹都会被移除，包括其中保存的所有内容。
		Delete everything in the mods folder of {0}? ||| 删除 {0} 模组文件夹中的所有内容？
		Some files could not be deleted: ||| 部分文件无法删除：
		Could not move CNF-Larp: {0} ||| 无法移动 CNF-Larp：{0}
		CNF-Larp was moved to: {0} ||| CNF-Larp 已移动到：{0}
		# Layout captions
		Update available ||| 有可用更新
		Minimize ||| 最小化
		Maximize ||| 最大化
		Status colors ||| 状态颜色
		GPU: AMD ||| 显卡：AMD
		GPU: NVIDIA ||| 显卡：NVIDIA
		Console: Series S ||| 主机：Series S
		Console: Series X ||| 主机：Series X
		Game Folder and Game Exe are not selected. Please select them in Settings. ||| 尚未选择游戏文件夹和游戏 exe。请在设置中选择。
		Set up a runner to play it from here. ||| 设置一个运行器，即可从这里开始游戏。
		One-Click Play ||| 一键游戏
		New Setup ||| 新建配置
		Delete Setup ||| 删除配置
		▶  Play ||| ▶  开始游戏
		Play Series S ||| 以 Series S 模式游玩
		Play Series X ||| 以 Series X 模式游玩
		Nothing is set up yet. Click Setup to choose what this button plays. ||| 尚未进行任何配置。点击“配置”选择此按钮要启动的内容。
		Setup ||| 配置
		☕  Support the Launcher ||| ☕  支持启动器
		Change folder ||| 更改文件夹
		Check a manually added darner.exe ||| 检查手动添加的 darner.exe
		Delete darner.exe ||| 删除 darner.exe
		Delete everything ||| 全部删除
		Frame generation type ||| 帧生成类型
		Frame generation ||| 帧生成
		Console ||| 主机
		Input (Series X) ||| 输入（Series X）
		Render size (Series S) ||| 渲染尺寸（Series S）
		Output (Series X) ||| 输出（Series X）
		Aspect ratio ||| 宽高比
		Output (Series S) ||| 输出（Series S）
		DLSS mode ||| DLSS 模式
		DLSS model ||| DLSS 模型
		Texture quality ||| 纹理质量
		FPS limit ||| 帧率上限
		MFG unlocker (a mod) ||| MFG 解锁器（模组）
		Stats panel ||| 统计面板
		Fullscreen ||| 全屏
		Other Settings ||| 其他设置
		Frame-rate line ||| 帧率信息行
		Capture the mouse ||| 捕获鼠标
		Save Settings ||| 保存设置
		darner-settings.txt does not exist yet. Start Darner once: the game creates it. ||| darner-settings.txt 尚不存在。请先启动一次 Darner：游戏会创建它。
		Get DLSS ||| 获取 DLSS
		Get FSR ||| 获取 FSR
		Open darner-settings.txt ||| 打开 darner-settings.txt
		Darner Settings ||| Darner 设置
		Preload Shaders ||| 预加载着色器
		Report ||| 报告
		Leader ||| 领先者
		Check a manually added victory.exe ||| 检查手动添加的 victory.exe
		Delete victory.exe ||| 删除 victory.exe
		Original CNF ||| 原版 CNF
		larp.zip from the CNF release page. ||| 来自 CNF 发布页的 larp.zip。
		Larpcity (Community) ||| Larpcity（社区版）
		The nvidia-FULL or amd-FULL community build. ||| nvidia-FULL 或 amd-FULL 社区构建版。
		The zip release of the AMD build. ||| AMD 构建版的 zip 发布包。
		Choose the CNF folder ||| 选择 CNF 文件夹
		Move the CNF folder ||| 移动 CNF 文件夹位置
		Use the default folder ||| 使用默认文件夹
		The original CNF keeps its folder name: CNF-Larp. ||| 原版 CNF 保留其文件夹名称：CNF-Larp。
		Picture Settings ||| 画面设置
		Other Settings (untested) ||| 其他设置（未测试）
		Choose a CNF build. ||| 请选择一个 CNF 构建版。
		Open FoxHound ||| 打开 FoxHound
		FoxHound Settings ||| FoxHound 设置
		Resolution ||| 分辨率
		Display ||| 显示模式
		Textures ||| 纹理
		Priority ||| 优先级
		Profile ||| 配置文件
		Ambient light ||| 环境光
		Water ||| 水面
		Log level ||| 日志级别
		Auto-Save ||| 自动存档
		Install backs up your saves to saves.old first. Re-Save brings back the saves from before Install. ||| “安装”会先把你的存档备份到 saves.old。“恢复存档”可找回安装前的存档。
		VIctory Based Runners ||| 基于 VIctory 的运行器
		Custom Runner 1: GitHub URL ||| 自定义运行器 1：GitHub 地址
		Custom Runner 2: GitHub URL ||| 自定义运行器 2：GitHub 地址
		Custom Runner 3: GitHub URL ||| 自定义运行器 3：GitHub 地址
		Name ||| 名称
		Value ||| 值
		Launcher ||| 启动器
		Game Setup ||| 游戏配置
		Launch Options ||| 启动选项
		Runner ||| 运行器
		Extra arguments ||| 额外参数
		Environment variables ||| 环境变量
		No environment variables yet. ||| 还没有环境变量。
		+ Add Variable ||| + 添加变量
		Paste ||| 粘贴
		Copy ||| 复制
		Remove All ||| 全部移除
		Cool Start ||| 冷启动
		Runners folder ||| 运行器文件夹
		Cache folder ||| 缓存文件夹
		Caches ||| 缓存
		Pipeline cache ||| 管线缓存
		Darner cache ||| Darner 缓存
		Original CNF cache ||| 原版 CNF 缓存
		Larpcity (Community) cache ||| Larpcity（社区版）缓存
		Larp-AMD cache ||| Larp-AMD 缓存
		Options ||| 选项
		Use Recommended Settings ||| 使用推荐设置
		Rename ||| 重命名
		Remove ||| 移除
		""";
}
