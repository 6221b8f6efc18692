CREATE TABLE "Items" ("Id" serial PRIMARY KEY, "Name" text, "Path" text);
CREATE TABLE "Customers" ("Id" serial PRIMARY KEY, "email" text, "Password" text);
CREATE TABLE "Admins" ("Id" serial PRIMARY KEY, "Email" text, "Password" text);
