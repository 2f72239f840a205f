-- Script de prova de la carpeta NORVOLIO de mostra (stubs/NORVOLIO).
CREATE TABLE Versions (Versio TEXT NOT NULL);
INSERT INTO Versions (Versio) VALUES ('2.0');
