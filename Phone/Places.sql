-- The places of the walking guide: the database file is made from this script the first time the
-- app finds none. SAMPLE DATA: the places, texts and coordinates below are examples, not a survey.
BEGIN;

CREATE TABLE "Place" (
    "id" integer PRIMARY KEY AUTOINCREMENT NOT NULL,
    "Name" varchar,
    "Description" varchar,
    "Latitude" float,
    "Longitude" float,
    "Visites" integer,
    "BuildingType" varchar
);

CREATE TABLE "Picture" (
    "id" integer PRIMARY KEY AUTOINCREMENT NOT NULL,
    "Name" varchar,
    "Description" varchar,
    "PlaceId" integer
);

INSERT INTO "Place" ("id", "Name", "Description", "Latitude", "Longitude", "Visites", "BuildingType") VALUES
(1, 'Магазин «Зингер»', 'Пример. Здесь находился фирменный магазин американской компании «Зингер»: швейные машины продавали в рассрочку.', 61.6700, 50.8250, 0, 'Торговый дом'),
(2, 'Дом Георга Зебальда', 'Пример. Дом баварского подданного Георга Зебальда, который держал в городе мастерскую.', 61.6700, 50.8300, 0, 'Жилой дом'),
(3, 'Модное ателье', 'Пример. Сто лет назад здесь можно было купить готовое платье или головной убор.', 61.6700, 50.8350, 0, 'Торговый дом');

INSERT INTO "Picture" ("id", "Name", "Description", "PlaceId") VALUES
(1, 'Pictures.singer.png', 'Пример. Витрина магазина', 1),
(2, 'Pictures.zebald.png', 'Пример. Фасад дома', 2),
(3, 'Pictures.atelier.png', 'Пример. Вход в ателье', 3);

COMMIT;
